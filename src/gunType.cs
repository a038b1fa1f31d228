/// <summary>
/// Gun types as the menu compares them with the 1-based GunType / m_gunType: a sniper is type 1
/// (the 134-damage check), and type 3 picks the daily shotgun set (Scene_Daily).
/// </summary>
public enum gunType {
	Gun_Sniper = 1,
	Gun_Shotgun = 3,
}
