public enum PlayerState {
	BornStay,
	YawnStay,
	PatrolStay,
	TurnStay,
	ShootingStay,
	StandMove,
}
