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
			}
		}
	}
}
