public enum SnipetState {
	ShootingStay = 100,
	LookAround,
	StaySit,
	RunToBunker,
	StandOnBunker,
	SitInBunker,
	OpenAim,
	Shoot,
	EndShootAnimation,
	CastWalk,
}
