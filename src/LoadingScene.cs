/*
 * Runs on entering the loading scene; the data loads come first because the scene switch ends with
 * every later visit only switching scenes.
 */
using UnityEngine;

/// <summary>
/// Root of the scene LoadingScene: loads the system data once, then the scene named in
/// g_LoadName._LoadName.
/// </summary>
public class LoadingScene : MonoBehaviour {
	/// <summary>
	/// Static, so it survives scene changes and the loads run once per process.
	/// </summary>
	private static bool m_isDataLoad = false;

	void Start () {
		if(!m_isDataLoad){
			m_isDataLoad = true;
			TSingleton<MapManage>.Instance.loadData(StringManage.str_file_MapInfo);
			TSingleton<MapTalkDataManage>.Instance.loadData(StringManage.str_file_MapTalk);
			TSingleton<AchievementManage>.Instance.loadData(StringManage.str_file_AchievementInfo);
			TSingleton<KillTaskAwardManage>.Instance.loadData(StringManage.str_file_KillTaskAward);
			TSingleton<GoodsManage>.Instance.loadData(StringManage.str_file_BuyGoods);
			TSingleton<SevenDayManage>.Instance.loadData(StringManage.str_file_SevenDay);
			TSingleton<GunDataManage>.Instance.loadData(StringManage.str_file_gunInfo);
			// Prices file first, then the amounts file, which only fills packs the first has read.
			TSingleton<IapManage>.Instance.loadData(StringManage.str_file_IapInfo, StringManage.str_file_IapValue);
			TSingleton<LiBaoDataManage>.Instance.loadData(StringManage.str_file_LiBao);
			// Last, because PlayerData.loadData reads the gun, map and achievement data loaded
			// above.
			PlayerData.Instance.loadData(StringManage.str_file_userInfo);
		}
		Application.LoadLevel(g_LoadName._LoadName);
	}
}
