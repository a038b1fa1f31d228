// Stand-in for the TalkingData game analytics mission events (TDGAMission). It records nothing and
// sends nothing.
public static class TDGAMission
{
	public static void OnBegin(string missionId)
	{
	}
}
