// The scenes the host can build, by the names the game loads them with.
namespace GameHost
{
	public static class Scenes
	{
		public static void Build(string name)
		{
			switch (name)
			{
				case HostSession.LaunchScene:
					LaunchScenes.BuildLaunch();
					break;
				case "LoadingScene":
					LaunchScenes.BuildLoading();
					break;
				case "Scene_KillMap":
				case "Scene_Daily":
				case "Scene_1":
				case "Scene_2":
				case "Scene_3":
				case "Scene_4":
					LevelScenes.Build(name);
					break;
				case MenuScene.Name:
					MenuScene.Build();
					break;
			}
		}
	}
}
