/// <summary>
/// Game modes a level can run in; the values skip 1 and 2.
/// </summary>
public enum GameTypeEnum {
	Entertainment = 0,
	DailyMission = 3,
	KillMode = 4,
}
