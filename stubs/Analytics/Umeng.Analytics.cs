// Stand-in for the Umeng analytics SDK (Umeng.Analytics). It records nothing and sends nothing, and
// there is no online configuration here: every parameter asked for is empty.
namespace Umeng
{
	public static class Analytics
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
		}

		public static void UpdateOnlineConfig()
		{
		}

		public static void SetLogEnabled(bool value)
		{
		}

		public static string GetConfigParamForKey(string key)
		{
			return string.Empty;
		}
	}
}
