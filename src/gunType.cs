public enum gunType {
	Gun_Sniper = 1,
	Gun_Shotgun = 3,
}
