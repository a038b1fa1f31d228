using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

// ** 玩家数据
/// <summary>
/// The player's whole state: currencies, level, energy, map progress, guns, props, tutorial flags,
/// kill-task, seven-day, achievement, lock and daily state. loadData reads it once from the player's
/// file (after getMac and the system data), and every change PlayerData makes is saved at once.
/// Numbers are kept in memory through DESC_.EncryptStaticData, as the data classes do.
/// Indices: the buy/upgrade/equip calls take 1-based gun type and id, getPlayerGunStruct and
/// getPlayerGunIdByType 0-based ones; map regions, levels and lessons are 1-based.
/// </summary>
public class PlayerData : TSingleton<PlayerData>{
		// *** 运营商类型 1 移动 2 联通 3 电信
		public int PhoneType = 1;
		// *** 移动支付渠道
		public int SwitchYD = 1;
		// *** 测试加钱按钮
		public bool m_isTestAdd = false;
		// *** 设备标识, 数据加密密钥
		public string UserMac = string.Empty;

		/// <summary>
		/// Test clock: milliseconds added to the clock PlayerData reads its dates and times from
		/// (nowMillis). Only a test sets it, to move "now" (a new day, energy refill); the game
		/// never does. It changes no check: prices, energy and claims still apply. The gun upgrade
		/// timers follow PlayerGunStruct's own clock (Tools.currentTimeMillis) and are not moved.
		/// </summary>
		public static long m_testTimeOffset = 0;

		// *** 支付回调
		public delegate void RMBCallBack();
		// *** 支付成功后的回调 (由界面设置)
		public RMBCallBack m_rmbCallBack;
		// *** 订单号
		public string m_orderId = string.Empty;

		// *** 玩家当前所在界面
		public GameScene m_playerInScene;
		// *** 界面弹出提示: 升级, 每日推荐枪, 新任务, 礼包, 新地图, 使用物品
		public bool m_isLevelUp = false;
		public bool m_showDailyBuy = false;
		public bool m_showNewTask = false;
		public bool m_showLibao = false;
		public int m_liBaoId = 1;
		public bool m_showNewMap = false;
		public bool m_showUseGoodsAlert = false;
		// *** 限时升级完成的枪 (类型, 编号 从0开始)
		public bool m_updateGun = false;
		public int m_updateGunType = 0;
		public int m_updateGunId = 0;
		// *** 七日奖励今天未领取
		public bool m_alertSevenDay = false;
		// *** 游戏结束类型 1 胜利 2 失败
		public int m_gameOverType = 0;
		// *** 购买礼包, 新手礼包成功
		public bool m_isBuyLiBao = false;
		public bool m_isBuyXinshou = false;
		// *** 游戏中购买道具成功 (道具 1-5): read by PropAddEffectManage; nothing sold for RMB sets it
		public bool m_isBuyPropSuccess = false;
		public int m_isBuyPropId = 0;

		// *** 每日试枪次数, 购买价格(金条)与购买次数
		private const int m_dailyEnterMax = 3;
		private const int m_dailyBuyCoin = 5;
		private const int m_dailyBuyNum = 3;
		// *** 每点体力恢复时间 (秒)
		private const int m_energyRecoverTime = 300;
		// *** 每级经验
		private const int m_levelExperience = 100;
		// *** 测试加钱数量
		private const int m_testAddMoney = 10000;
		private const int m_testAddCoin = 1000;
		// *** 礼包: 锁定信息id 与 计费物品id (LibaoManage.buyGoods), 礼包数据按此顺序
		private static readonly int[] m_liBaoLockId = {1, 2, 4, 5, 6};
		private static readonly int[] m_liBaoGoodsId = {12, 13, 20, 21, 22};
		// *** 赏银行动开启时赠送并装备到副手的枪 (UMP-40, 类型 编号 从1开始)
		private const int m_newTaskGunType = 2;
		private const int m_newTaskGunId = 2;
		// *** 赏银行动开启的首要任务进度 (UISwitchInputControl.UIS_MoneyTaskItem)
		private const int m_moneyTaskOpen = 10;

		// *** 玩家文件
		private string m_fileName = string.Empty;
		private bool m_isLoad = false;

		// *** 等级, 经验, 银元, 金条 (加密)
		private string m_level;
		private string m_experience;
		private string m_money;
		private string m_coin;
		// *** 体力, 体力上限, 茶叶蛋 (加密); 当前体力恢复开始时间 (毫秒)
		private string m_energy;
		private string m_energyMax;
		private string m_energyMedic;
		private long m_energyTime;
		// *** 道具: 炸弹, 穿甲弹, 时间凝聚, 敌人标记 (加密)
		private string m_bomb;
		private string m_specialBullet;
		private string m_slowTime;
		private string m_targetFind;
		// *** 地图进度 (加密)
		private string m_mapRegion;
		private string m_mapPrimary;
		private string m_mapBlackOps;
		private string m_mapDailyChallenge;
		private string m_mapZhongjiChallenge;
		// *** 当前杀戮关卡已通关, 杀戮任务累计击杀 (加密)
		private string m_levelFinish;
		private string m_killTotal;
		// *** 赏银任务等级, 按地图 1-5
		private int[] m_moneyMap = {1, 1, 1, 1, 1};

		// *** 拥有的枪, 主枪, 副枪
		private List<PlayerGunStruct> m_playerGuns = new List<PlayerGunStruct>();
		private PlayerGunStruct m_mainGun;
		private PlayerGunStruct m_otherGun;

		// *** 引导: 课程完成标志 1-18, 步骤完成标志
		private int[] m_guide = new int[18];
		private int[] m_smallGuide = new int[10];
		// *** 击杀奖励已领取, 七日奖励已领取, 成就状态, 锁定信息 1-7
		private int[] m_killAward = new int[20];
		private int[] m_sevenDayState = new int[7];
		private int[] m_achievement = new int[AchievementManage.AchievementNum];
		private int[] m_lockInfo = new int[7];
		// *** 七日奖励: 第几天, 最后计数的日期
		private int m_sevenDay = 1;
		private string m_sevenDayDate = string.Empty;
		// *** 每日: 日期, 试枪次数 (加密), 每日枪 (类型 编号 从1开始)
		private string m_dailyDate = string.Empty;
		private string m_enterDailyNum;
		private int m_dailyGunType = 1;
		private int m_dailyGunId = 2;

		// *** 最近开始的任务
		private MapType m_startType = MapType.MainMap;
		private int m_startReg = 1;
		private int m_startLevel = 1;

		// *** 每秒检查的隐藏对象
		private GameObject m_updateObj;
		private System.Random m_rand = new System.Random();

		public PlayerData(){
		}

		// *** 取得设备标识
		public void getMac(){
			UserMac = SystemInfo.deviceUniqueIdentifier;
		}

#region 时间
		// *** 当前时间 (毫秒), 所有日期和时间都从这里取
		private static long nowMillis(){
			return Tools.currentTimeMillis() + m_testTimeOffset;
		}

		// *** 今天 (北京时间, Tools.millisToDateTime)
		private static DateTime today(){
			return Tools.millisToDateTime(nowMillis()).Date;
		}
#endregion

#region 加载与保存
		// *** 玩家数据加载
		public void loadData(string fileName){
			// Reads the player's file with the device key; GetUserFile falls back to a backup and
			// then to the new player's system file.
			m_fileName = fileName;
			XmlDocument doc = FileManage.GetUserFile(fileName, UserMac);
			if(doc == null){
				Debug.LogError("PlayerData loadData: no player file " + fileName);
				return;
			}
			XmlElement root = doc.DocumentElement;

			// ***** 玩家
			XmlElement player = getElement(root, "player");
			m_level = encryptNum(parseInt(player.GetAttribute("level")));
			m_experience = encryptNum(parseInt(player.GetAttribute("experience")));
			m_money = encryptNum(parseInt(player.GetAttribute("money")));
			m_coin = encryptNum(parseInt(player.GetAttribute("coin")));
			m_energy = encryptNum(parseInt(player.GetAttribute("energy")));
			m_energyMax = encryptNum(parseInt(player.GetAttribute("energyMax")));
			m_energyMedic = encryptNum(parseInt(player.GetAttribute("energyMedic")));
			m_energyTime = parseLong(player.GetAttribute("energyTime"));

			// ***** 道具
			XmlElement prop = getElement(root, "prop");
			m_bomb = encryptNum(parseInt(prop.GetAttribute("bomb")));
			m_specialBullet = encryptNum(parseInt(prop.GetAttribute("specialBullet")));
			m_slowTime = encryptNum(parseInt(prop.GetAttribute("slowTime")));
			m_targetFind = encryptNum(parseInt(prop.GetAttribute("targetFind")));

			// ***** 地图进度
			XmlElement map = getElement(root, "map");
			m_mapRegion = encryptNum(parseInt(map.GetAttribute("region")));
			m_mapPrimary = encryptNum(parseInt(map.GetAttribute("primary")));
			m_mapBlackOps = encryptNum(parseInt(map.GetAttribute("blackOps")));
			m_mapDailyChallenge = encryptNum(parseInt(map.GetAttribute("dailyChallenge")));
			m_mapZhongjiChallenge = encryptNum(parseInt(map.GetAttribute("zhongjiChallenge")));
			m_levelFinish = encryptNum(parseInt(map.GetAttribute("levelFinish")));
			m_killTotal = encryptNum(parseInt(map.GetAttribute("killTotal")));
			m_moneyMap = parseList(map.GetAttribute("moneyMap"), m_moneyMap.Length);

			// ***** 枪械: 没有属性值的枪取数据中的初始属性
			m_playerGuns.Clear();
			m_mainGun = null;
			m_otherGun = null;
			XmlElement guns = getElement(root, "guns");
			foreach(XmlNode xn in guns.GetElementsByTagName("gun")){
				XmlElement gunEle = (XmlElement)xn;
				int type = parseInt(gunEle.GetAttribute("type"));
				int id = parseInt(gunEle.GetAttribute("id"));
				if(getPlayerGunStruct(type - 1, id - 1) != null){
					continue;
				}
				PlayerGunStruct gun = null;
				if(string.IsNullOrEmpty(gunEle.GetAttribute("damage"))){
					GunStruct gunData = TSingleton<GunDataManage>.Instance.getGun(type - 1, id - 1);
					if(gunData == null){
						Debug.LogError("PlayerData loadData: no data for gun " + type + "-" + id);
						continue;
					}
					gun = newPlayerGun(gunData);
				}else{
					gun = new PlayerGunStruct();
					gun.GunType = type;
					gun.GunId = id;
					gun.Damage = parseFloat(gunEle.GetAttribute("damage"));
					gun.Accuracy = parseFloat(gunEle.GetAttribute("accuracy"));
					gun.Zoom = parseFloat(gunEle.GetAttribute("zoom"));
					gun.Clip = parseFloat(gunEle.GetAttribute("clip"));
					gun.Thermal = parseFloat(gunEle.GetAttribute("thermal"));
					int[] levels = parseList(gunEle.GetAttribute("level"), (int)EnumUpdateAttribute.Number);
					string[] times = splitList(gunEle.GetAttribute("time"));
					for(int i = 0; i < (int)EnumUpdateAttribute.Number; i++){
						gun.setAttrButeLevel((EnumUpdateAttribute)i, levels[i]);
						gun.setAttrButeTime((EnumUpdateAttribute)i, i < times.Length ? parseLong(times[i]) : 0);
					}
				}
				m_playerGuns.Add(gun);
			}
			m_mainGun = getPlayerGunStruct(parseInt(guns.GetAttribute("mainType")) - 1, parseInt(guns.GetAttribute("mainId")) - 1);
			m_otherGun = getPlayerGunStruct(parseInt(guns.GetAttribute("otherType")) - 1, parseInt(guns.GetAttribute("otherId")) - 1);
			if(m_mainGun == null && m_playerGuns.Count > 0){
				m_mainGun = m_playerGuns[0];
			}
			if(m_otherGun == m_mainGun){
				m_otherGun = null;
			}

			// ***** 引导, 击杀奖励, 七日, 成就, 锁定信息, 每日
			XmlElement guide = getElement(root, "guide");
			m_guide = parseList(guide.GetAttribute("guide"), m_guide.Length);
			m_smallGuide = parseList(guide.GetAttribute("smallGuide"), m_smallGuide.Length);
			m_killAward = parseList(getElement(root, "killAward").GetAttribute("state"), m_killAward.Length);
			XmlElement sevenDay = getElement(root, "sevenDay");
			m_sevenDay = parseInt(sevenDay.GetAttribute("day"));
			m_sevenDayDate = sevenDay.GetAttribute("date");
			m_sevenDayState = parseList(sevenDay.GetAttribute("state"), m_sevenDayState.Length);
			m_achievement = parseList(getElement(root, "achievement").GetAttribute("state"), m_achievement.Length);
			m_lockInfo = parseList(getElement(root, "lock").GetAttribute("info"), m_lockInfo.Length);
			XmlElement daily = getElement(root, "daily");
			m_dailyDate = daily.GetAttribute("date");
			m_enterDailyNum = encryptNum(parseInt(daily.GetAttribute("enterNum")));
			m_dailyGunType = parseInt(daily.GetAttribute("gunType"));
			m_dailyGunId = parseInt(daily.GetAttribute("gunId"));

			m_isLoad = true;
			// A new day renews the daily state and counts the seven-day login.
			checkDay();
			if(checkAchievement()){
				saveData();
			}
			checkUpdateObj();
		}

		/// <summary>
		/// Saves on the calling thread: DESC_ keeps a static IV, so encrypting from another thread
		/// could corrupt values the main thread decrypts at the same time.
		/// </summary>
		public void SaveDataThread(){
			saveData();
		}

		// *** 玩家数据保存
		private void saveData(){
			if(!m_isLoad){
				return;
			}
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("user");
			doc.AppendChild(root);

			XmlElement player = addElement(doc, root, "player");
			player.SetAttribute("level", Level.ToString());
			player.SetAttribute("experience", Experience.ToString());
			player.SetAttribute("money", Money.ToString());
			player.SetAttribute("coin", Coin.ToString());
			player.SetAttribute("energy", decryptNum(m_energy).ToString());
			player.SetAttribute("energyMax", EnergyMaxNum.ToString());
			player.SetAttribute("energyTime", m_energyTime.ToString());
			player.SetAttribute("energyMedic", getEnergyMedic().ToString());

			XmlElement prop = addElement(doc, root, "prop");
			prop.SetAttribute("bomb", getBombNum().ToString());
			prop.SetAttribute("specialBullet", getSpecilalBullet().ToString());
			prop.SetAttribute("slowTime", getSlowTime().ToString());
			prop.SetAttribute("targetFind", getTargetFind().ToString());

			XmlElement map = addElement(doc, root, "map");
			map.SetAttribute("region", MapRegion.ToString());
			map.SetAttribute("primary", MapPrimary.ToString());
			map.SetAttribute("blackOps", MapBlackOps.ToString());
			map.SetAttribute("dailyChallenge", MapDailyChallenge.ToString());
			map.SetAttribute("zhongjiChallenge", MapZhongjiChallenge.ToString());
			map.SetAttribute("levelFinish", getLevelFinish().ToString());
			map.SetAttribute("killTotal", getKillTaskTotal().ToString());
			map.SetAttribute("moneyMap", joinList(m_moneyMap));

			XmlElement guns = addElement(doc, root, "guns");
			guns.SetAttribute("mainType", (m_mainGun != null ? m_mainGun.GunType : 0).ToString());
			guns.SetAttribute("mainId", (m_mainGun != null ? m_mainGun.GunId : 0).ToString());
			guns.SetAttribute("otherType", (m_otherGun != null ? m_otherGun.GunType : 0).ToString());
			guns.SetAttribute("otherId", (m_otherGun != null ? m_otherGun.GunId : 0).ToString());
			foreach(PlayerGunStruct gun in m_playerGuns){
				XmlElement gunEle = addElement(doc, guns, "gun");
				gunEle.SetAttribute("type", gun.GunType.ToString());
				gunEle.SetAttribute("id", gun.GunId.ToString());
				gunEle.SetAttribute("damage", gun.Damage.ToString("R", CultureInfo.InvariantCulture));
				gunEle.SetAttribute("accuracy", gun.Accuracy.ToString("R", CultureInfo.InvariantCulture));
				gunEle.SetAttribute("zoom", gun.Zoom.ToString("R", CultureInfo.InvariantCulture));
				gunEle.SetAttribute("clip", gun.Clip.ToString("R", CultureInfo.InvariantCulture));
				gunEle.SetAttribute("thermal", gun.Thermal.ToString("R", CultureInfo.InvariantCulture));
				int[] levels = new int[(int)EnumUpdateAttribute.Number];
				string[] times = new string[(int)EnumUpdateAttribute.Number];
				for(int i = 0; i < levels.Length; i++){
					levels[i] = gun.getAttrButeLevel((EnumUpdateAttribute)i);
					times[i] = gun.getAttrButeTime((EnumUpdateAttribute)i).ToString();
				}
				gunEle.SetAttribute("level", joinList(levels));
				gunEle.SetAttribute("time", string.Join(",", times));
			}

			XmlElement guide = addElement(doc, root, "guide");
			guide.SetAttribute("guide", joinList(m_guide));
			guide.SetAttribute("smallGuide", joinList(m_smallGuide));
			addElement(doc, root, "killAward").SetAttribute("state", joinList(m_killAward));
			XmlElement sevenDay = addElement(doc, root, "sevenDay");
			sevenDay.SetAttribute("day", m_sevenDay.ToString());
			sevenDay.SetAttribute("date", m_sevenDayDate);
			sevenDay.SetAttribute("state", joinList(m_sevenDayState));
			addElement(doc, root, "achievement").SetAttribute("state", joinList(m_achievement));
			addElement(doc, root, "lock").SetAttribute("info", joinList(m_lockInfo));
			XmlElement daily = addElement(doc, root, "daily");
			daily.SetAttribute("date", m_dailyDate);
			daily.SetAttribute("enterNum", getEnterDailyNum().ToString());
			daily.SetAttribute("gunType", m_dailyGunType.ToString());
			daily.SetAttribute("gunId", m_dailyGunId.ToString());

			FileManage.SaveUserFile(m_fileName, doc.InnerXml, UserMac);
		}

		// *** 取子元素, 没有时给空元素 (属性都为空)
		private static XmlElement getElement(XmlElement root, string name){
			XmlNodeList list = root.GetElementsByTagName(name);
			if(list.Count > 0){
				return (XmlElement)list[0];
			}
			return root.OwnerDocument.CreateElement(name);
		}

		private static XmlElement addElement(XmlDocument doc, XmlElement parent, string name){
			XmlElement ele = doc.CreateElement(name);
			parent.AppendChild(ele);
			return ele;
		}

		private static int parseInt(string value){
			int num = 0;
			int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out num);
			return num;
		}

		private static long parseLong(string value){
			long num = 0;
			long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out num);
			return num;
		}

		private static float parseFloat(string value){
			float num = 0;
			float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out num);
			return num;
		}

		private static string[] splitList(string value){
			if(string.IsNullOrEmpty(value)){
				return new string[0];
			}
			return value.Split(',');
		}

		// *** "1,0,1" 形式的列表, 不足的位置为0
		private static int[] parseList(string value, int length){
			string[] items = splitList(value);
			int[] list = new int[Math.Max(length, items.Length)];
			for(int i = 0; i < items.Length; i++){
				list[i] = parseInt(items[i].Trim());
			}
			return list;
		}

		private static string joinList(int[] list){
			string[] items = new string[list.Length];
			for(int i = 0; i < list.Length; i++){
				items[i] = list[i].ToString();
			}
			return string.Join(",", items);
		}

		private static string encryptNum(int num){
			return DESC_.EncryptStaticData(num.ToString());
		}

		private static int decryptNum(string data){
			return Tools.getDecryptNumIntDefaultMin(data);
		}
#endregion

#region 每秒检查
		/// <summary>
		/// Runs PlayerData's once-a-second work on the main thread: the timed gun upgrades finish
		/// in the background, and a new day renews the daily state.
		/// </summary>
		private class PlayerDataUpdate : MonoBehaviour{
			private float m_nextTime = 0;

			void Update(){
				if(Time.realtimeSinceStartup < m_nextTime){
					return;
				}
				m_nextTime = Time.realtimeSinceStartup + 1f;
				PlayerData.Instance.updateSecond();
			}
		}

		// *** 隐藏的常驻对象, 被销毁时重建
		private void checkUpdateObj(){
			if(!m_isLoad || m_updateObj != null){
				return;
			}
			m_updateObj = new GameObject("PlayerDataUpdate");
			m_updateObj.hideFlags = HideFlags.HideInHierarchy;
			m_updateObj.AddComponent<PlayerDataUpdate>();
			UnityEngine.Object.DontDestroyOnLoad(m_updateObj);
		}

		private void updateSecond(){
			if(!m_isLoad){
				return;
			}
			checkDay();
			// A finished timer applies its row and saves (PlayerGunStruct.UpdateGun).
			PlayerGunStruct[] guns = m_playerGuns.ToArray();
			foreach(PlayerGunStruct gun in guns){
				try{
					gun.shouldInUpdate();
				}catch(Exception e){
					Debug.Log("PlayerData gun " + gun.GunType + "-" + gun.GunId + " " + e.ToString());
				}
			}
		}

		// *** 日期更替: 每日试枪次数, 每日枪, 每日任务; 七日登录计数
		private void checkDay(){
			if(!m_isLoad){
				return;
			}
			string day = today().ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			bool changed = false;
			// Dates are "yyyy-MM-dd", so a later day sorts after; a clock set back renews nothing.
			if(string.CompareOrdinal(day, m_dailyDate) > 0){
				m_dailyDate = day;
				renewDaily();
				changed = true;
			}
			if(string.CompareOrdinal(day, m_sevenDayDate) > 0){
				// The first day counted is the first day played; each later day played counts one.
				if(!string.IsNullOrEmpty(m_sevenDayDate) && m_sevenDay <= 7){
					m_sevenDay++;
				}
				m_sevenDayDate = day;
				changed = true;
			}
			m_alertSevenDay = getSevenDay() <= 7 && getSevenDayStateById(getSevenDay()) == 0;
			if(changed){
				saveData();
			}
		}

		private void renewDaily(){
			m_enterDailyNum = encryptNum(m_dailyEnterMax);
			int dayNum = (int)(today() - new DateTime(1970, 1, 1)).TotalDays;

			// The daily gun turns over every gun but the starter sniper (1-1) in type and id
			// order.
			List<GunStruct> guns = new List<GunStruct>();
			GunDataManage gunData = TSingleton<GunDataManage>.Instance;
			for(int t = 0; t < gunData.m_guns.Count; t++){
				List<int> ids = new List<int>(gunData.m_guns[t].Keys);
				ids.Sort();
				foreach(int i in ids){
					if(t == 0 && i == 0){
						continue;
					}
					if(gunData.m_guns[t][i] != null){
						guns.Add(gunData.m_guns[t][i]);
					}
				}
			}
			if(guns.Count > 0){
				GunStruct gun = guns[dayNum % guns.Count];
				m_dailyGunType = gun.m_gunType;
				m_dailyGunId = gun.m_gunId;
			}
			setDailyChallenge(dayNum);

			// The offer pops up once a day, after the daily trial opens (region 1 map 6), while the
			// gun is not owned and can be bought (the first assault rifle only once unlocked).
			if(!(MapRegion == 1 && MapPrimary < 6) && getPlayerGunStruct(m_dailyGunType - 1, m_dailyGunId - 1) == null
				&& !(m_dailyGunType == (int)enGunInfoType.Gun_Type_2 && m_dailyGunId == 1 && getLockInfo(3) != 1)){
				m_showDailyBuy = true;
			}
		}

		// *** 每日任务: 当前地区中适合每日枪类型的任务, 没有时按日期轮换
		private void setDailyChallenge(int dayNum){
			MapStruct map = getMapStruct(MapRegion);
			if(map == null || map.m_dailyJob == null || map.m_dailyJob.Length == 0){
				return;
			}
			int challenge = dayNum % map.m_dailyJob.Length + 1;
			for(int i = 0; i < map.m_dailyJob.Length; i++){
				if(map.m_dailyJob[i] != null && map.m_dailyJob[i].getGunType() == m_dailyGunType){
					challenge = i + 1;
					break;
				}
			}
			m_mapDailyChallenge = encryptNum(challenge);
		}
#endregion

#region 等级 经验 金钱
		public int Level{
			get{ return decryptNum(m_level); }
		}

		// *** 当前等级的经验, 满100升级
		public int Experience{
			get{ return decryptNum(m_experience); }
		}

		// *** 银元
		public int Money{
			get{ return decryptNum(m_money); }
		}

		// *** 金条
		public int Coin{
			get{ return decryptNum(m_coin); }
		}

		private void addMoney(int money){
			m_money = encryptNum(Money + money);
		}

		private void addCoin(int coin){
			m_coin = encryptNum(Coin + coin);
		}

		// *** 加经验, 升级并给升级奖励 (LevelUpManage 显示的奖励)
		private void addExperience(int exp){
			if(exp <= 0){
				return;
			}
			int experience = Experience + exp;
			int level = Level;
			while(experience >= m_levelExperience){
				experience -= m_levelExperience;
				level++;
				m_level = encryptNum(level);
				if(level == 2 || level == 3){
					addCoin(5);
				}else if(level == 4){
					addGoods(4, 5);
				}else if(level == 5){
					addGoods(3, 2);
				}else if(level == 6){
					addGoods(2, 2);
				}else if(level == 7){
					addGoods(1, 1);
				}else{
					addCoin(3);
				}
				m_isLevelUp = true;
			}
			m_experience = encryptNum(experience);
		}

		/// <summary>
		/// Goods ids of the data files (1-based, GoodsList.m_goodList index + 1): 1 bomb, 2 special
		/// bullet, 3 slow time, 4 target find, 5 energy medic, 6 Coin, 7 Money.
		/// </summary>
		private void addGoods(int goodsId, int num){
			switch(goodsId){
			case 1:
				m_bomb = encryptNum(getBombNum() + num);
				break;
			case 2:
				m_specialBullet = encryptNum(getSpecilalBullet() + num);
				break;
			case 3:
				m_slowTime = encryptNum(getSlowTime() + num);
				break;
			case 4:
				m_targetFind = encryptNum(getTargetFind() + num);
				break;
			case 5:
				m_energyMedic = encryptNum(getEnergyMedic() + num);
				break;
			case 6:
				addCoin(num);
				break;
			case 7:
				addMoney(num);
				break;
			default:
				Debug.Log("PlayerData addGoods: unknown goods " + goodsId);
				break;
			}
		}

		// *** 测试加钱按钮 (仅 m_isTestAdd)
		public void TestAddMoney(){
			if(!m_isTestAdd){
				return;
			}
			addMoney(m_testAddMoney);
			addCoin(m_testAddCoin);
			saveData();
		}
#endregion

#region 体力
		public int EnergyNum{
			get{
				checkUpdateObj();
				refreshEnergy();
				return decryptNum(m_energy);
			}
		}

		public int EnergyMaxNum{
			get{ return decryptNum(m_energyMax); }
		}

		/// <summary>
		/// Energy comes back one point per m_energyRecoverTime; m_energyTime is when the point
		/// being refilled started. Not saved here: the saved energy and time give the same result.
		/// </summary>
		private void refreshEnergy(){
			int energy = decryptNum(m_energy);
			int max = EnergyMaxNum;
			if(energy >= max){
				return;
			}
			long now = nowMillis();
			long step = m_energyRecoverTime * 1000L;
			if(now < m_energyTime){
				// The clock went back: the current point starts again from now.
				m_energyTime = now;
				return;
			}
			long points = (now - m_energyTime) / step;
			if(points > 0){
				energy = (int)Math.Min((long)max, energy + points);
				m_energyTime += points * step;
				m_energy = encryptNum(energy);
			}
		}

		// *** 消耗体力, 不足时不消耗
		private bool castEnergy(int num){
			if(num < 0){
				return false;
			}
			refreshEnergy();
			int energy = decryptNum(m_energy);
			if(energy < num){
				return false;
			}
			if(energy >= EnergyMaxNum){
				// Refill starts counting when energy drops below the maximum.
				m_energyTime = nowMillis();
			}
			m_energy = encryptNum(energy - num);
			saveData();
			return true;
		}

		// *** 下一点体力的剩余时间 "mm:ss"
		public string getEnergyLeftTime(){
			refreshEnergy();
			int left = 0;
			if(decryptNum(m_energy) < EnergyMaxNum){
				long ms = m_energyRecoverTime * 1000L - (nowMillis() - m_energyTime);
				left = (int)((ms + 999) / 1000);
				if(left < 0){
					left = 0;
				}
			}
			return string.Format("{0:D2}:{1:D2}", left / 60, left % 60);
		}

		// *** 茶叶蛋数量
		public int getEnergyMedic(){
			return decryptNum(m_energyMedic);
		}

		/// <summary>
		/// One medic gives one energy point. Returns the energy now (at least 1); -1 no medic left,
		/// -2 energy full, -3 no player data.
		/// </summary>
		public int useEnergyMedic(){
			if(!m_isLoad){
				return -3;
			}
			if(getEnergyMedic() <= 0){
				return -1;
			}
			refreshEnergy();
			int energy = decryptNum(m_energy);
			if(energy >= EnergyMaxNum){
				return -2;
			}
			m_energyMedic = encryptNum(getEnergyMedic() - 1);
			m_energy = encryptNum(energy + 1);
			saveData();
			return energy + 1;
		}

		/// <summary>
		/// Fills energy to the maximum for coin gold. Returns the points bought (at least 1); -1 bad
		/// price or no player data, -2 energy full, -3 not enough Coin.
		/// </summary>
		public int buyEnergy(int coin){
			if(!m_isLoad || coin <= 0){
				return -1;
			}
			refreshEnergy();
			int energy = decryptNum(m_energy);
			int max = EnergyMaxNum;
			if(energy >= max){
				return -2;
			}
			if(Coin < coin){
				return -3;
			}
			addCoin(-coin);
			m_energy = encryptNum(max);
			saveData();
			return max - energy;
		}
#endregion

#region 开始任务
		/// <summary>
		/// Starts mission level (1-based) of type on map unit: spends the mission's energy unless
		/// energyPaid. Returns false, spending nothing, when energy is short.
		/// </summary>
		public bool startGame(MapType type, int unit, int level, bool energyPaid){
			if(!energyPaid && !castEnergy(getMissionCast(type, unit))){
				return false;
			}
			m_startType = type;
			m_startReg = unit;
			m_startLevel = level;
			return true;
		}

		// *** 任务消耗体力 (MapManage 数据)
		private int getMissionCast(MapType type, int unit){
			if(type == MapType.KillMap){
				return TSingleton<MapManage>.Instance.getKillCast();
			}
			MapStruct map = getMapStruct(unit);
			if(map == null){
				return int.MaxValue;
			}
			switch(type){
			case MapType.MainMap:
				return map.getMainCast();
			case MapType.MoneyMap:
				return map.getMoneyCast();
			case MapType.SnipMap:
				return map.getSnipCast();
			case MapType.DailyMap:
				return map.getDailyCast();
			}
			return int.MaxValue;
		}

		public MapType getStartGameType(){
			return m_startType;
		}

		public int getStartGameReg(){
			return m_startReg;
		}

		public int getStartGameLevel(){
			return m_startLevel;
		}

		// *** 秘密行动消耗当前地区的体力
		public bool castSnipEnergy(){
			return castEnergy(getMissionCast(MapType.SnipMap, MapRegion));
		}

		// *** 今日剩余试枪次数
		public int getEnterDailyNum(){
			checkDay();
			return decryptNum(m_enterDailyNum);
		}

		public bool castEnterDailyNum(){
			int num = getEnterDailyNum();
			if(num <= 0){
				return false;
			}
			m_enterDailyNum = encryptNum(num - 1);
			saveData();
			return true;
		}

		// *** 5个金条购买3次试枪
		public bool buyDailyEnterNum(){
			int num = getEnterDailyNum();
			if(!m_isLoad || Coin < m_dailyBuyCoin){
				return false;
			}
			addCoin(-m_dailyBuyCoin);
			m_enterDailyNum = encryptNum(num + m_dailyBuyNum);
			saveData();
			return true;
		}
#endregion

#region 地图进度
		public int MapRegion{
			get{ return decryptNum(m_mapRegion); }
		}

		public int MapPrimary{
			get{ return decryptNum(m_mapPrimary); }
		}

		public int MapBlackOps{
			get{ return decryptNum(m_mapBlackOps); }
		}

		public int MapDailyChallenge{
			get{ return decryptNum(m_mapDailyChallenge); }
		}

		public int MapZhongjiChallenge{
			get{ return decryptNum(m_mapZhongjiChallenge); }
		}

		// *** 赏银任务等级 (地图 1-5)
		public int getMoneyMap(int unit){
			if(unit < 1 || unit > m_moneyMap.Length){
				return 1;
			}
			return m_moneyMap[unit - 1];
		}

		// *** 当前杀戮关卡已通关 (首通金条已领取)
		public int getLevelFinish(){
			return decryptNum(m_levelFinish);
		}

		private static MapStruct getMapStruct(int unit){
			MapStruct[] maps = TSingleton<MapManage>.Instance.m_map;
			if(maps == null || unit < 1 || unit > maps.Length){
				return null;
			}
			return maps[unit - 1];
		}

		private static SmallMapStruct getJob(SmallMapStruct[] jobs, int level){
			if(jobs == null || level < 1 || level > jobs.Length){
				return null;
			}
			return jobs[level - 1];
		}

		// *** 最近开始的任务数据
		private SmallMapStruct getStartMap(){
			if(m_startType == MapType.KillMap){
				return getJob(TSingleton<MapManage>.Instance.m_killJob, m_startLevel);
			}
			MapStruct map = getMapStruct(m_startReg);
			if(map == null){
				return null;
			}
			switch(m_startType){
			case MapType.MainMap:
				return getJob(map.m_mainJob, m_startLevel);
			case MapType.MoneyMap:
				return getJob(map.m_moneyJob, m_startLevel);
			case MapType.SnipMap:
				return getJob(map.m_snipJob, m_startLevel);
			case MapType.DailyMap:
				return getJob(map.m_dailyJob, m_startLevel);
			}
			return null;
		}

		public int MapSucBaseMoney(){
			SmallMapStruct map = getStartMap();
			return map != null ? map.getBaseMoney() : 0;
		}

		public int MapFailBaseMoney(){
			SmallMapStruct map = getStartMap();
			return map != null ? map.getFailMoney() : 0;
		}

		public int MapSucExperces(){
			SmallMapStruct map = getStartMap();
			return map != null ? map.getExperces() : 0;
		}

		public int MapFailExperces(){
			SmallMapStruct map = getStartMap();
			return map != null ? map.getFailExperces() : 0;
		}

		// *** 敌人血量
		public float getMapBlood(){
			SmallMapStruct map = getStartMap();
			return map != null ? map.getEnemyBlood() : 0f;
		}

		// *** 任务说明
		public string getMapInfo(){
			SmallMapStruct map = getStartMap();
			if(map == null){
				return string.Empty;
			}
			string info = map.getInfo();
			return info != null ? info : string.Empty;
		}

		// *** 计时类型 (1 倒计时, 2 警戒条)
		public int getMapTimeType(){
			SmallMapStruct map = getStartMap();
			return map != null ? map.getTimeType() : 1;
		}

		/// <summary>
		/// A won mission: adds money and experience and moves on the progress of the mission that
		/// was started (only when it was the current one), then saves.
		/// </summary>
		public void mapSuc(int money, int exp){
			addMoney(money);
			addExperience(exp);
			switch(m_startType){
			case MapType.MainMap:
				if(m_startReg == MapRegion && m_startLevel == MapPrimary){
					nextPrimary();
				}
				break;
			case MapType.MoneyMap:
				MapStruct moneyMap = getMapStruct(m_startReg);
				if(moneyMap != null && moneyMap.m_moneyJob != null && moneyMap.m_moneyJob.Length > 0
					&& m_startLevel == getMoneyMap(m_startReg)){
					// Bounty missions go round.
					m_moneyMap[m_startReg - 1] = m_startLevel % moneyMap.m_moneyJob.Length + 1;
				}
				break;
			case MapType.SnipMap:
				if(m_startReg == MapRegion && m_startLevel == MapBlackOps){
					m_mapBlackOps = encryptNum(MapBlackOps + 1);
				}
				break;
			case MapType.KillMap:
				addKillTotal();
				if(m_startLevel == MapZhongjiChallenge && getLevelFinish() == 0){
					// First clear of the current kill level pays its gold.
					SmallMapStruct killJob = getStartMap();
					if(killJob != null){
						addCoin(killJob.getCoin());
					}
					m_levelFinish = encryptNum(1);
				}
				checkKillTaskOpen();
				break;
			}
			checkAchievement();
			saveData();
		}

		/// <summary>
		/// A lost mission: adds money and experience (and kills of a kill mission), then saves. A
		/// gift pack not yet bought is offered in the menu.
		/// </summary>
		public void mapFail(int money, int exp){
			addMoney(money);
			addExperience(exp);
			if(m_startType == MapType.KillMap){
				addKillTotal();
				checkKillTaskOpen();
			}
			if(!(MapRegion == 1 && MapPrimary < 6)){
				int id = getNotBuyId();
				if(getLockInfo(id) == 0){
					m_liBaoId = Array.IndexOf(m_liBaoLockId, id) + 1;
					m_showLibao = true;
				}
			}
			checkAchievement();
			saveData();
		}

		// *** 首要任务下一关, 地区完成进入下一地区
		private void nextPrimary(){
			int region = MapRegion;
			int primary = MapPrimary + 1;
			// Clearing 1-1 ends the in-game lesson 4 (GuideManage has no end for it).
			if(region == 1 && primary == 2 && getGuideByIndex(4) == 0){
				setGuideByIndex(4);
			}
			MapStruct map = getMapStruct(region);
			if(map != null && map.m_mainJob != null && primary > map.m_mainJob.Length
				&& region < TSingleton<MapManage>.Instance.m_map.Length){
				region++;
				primary = 1;
				m_mapRegion = encryptNum(region);
				m_mapBlackOps = encryptNum(1);
				setDailyChallenge((int)(today() - new DateTime(1970, 1, 1)).TotalDays);
				m_showNewMap = true;
			}
			m_mapPrimary = encryptNum(primary);
			if(region == 1 && primary == m_moneyTaskOpen){
				openMoneyTask();
			}
		}

		/// <summary>
		/// Bounty missions open: the UMP-40 is given, equipped as the secondary gun and the new-task
		/// notice is queued ("赏银行动已开启。UMP-40已自动装备到副手。").
		/// </summary>
		private void openMoneyTask(){
			PlayerGunStruct gun = getPlayerGunStruct(m_newTaskGunType - 1, m_newTaskGunId - 1);
			if(gun == null){
				GunStruct gunData = TSingleton<GunDataManage>.Instance.getGun(m_newTaskGunType - 1, m_newTaskGunId - 1);
				if(gunData != null){
					gun = newPlayerGun(gunData);
					m_playerGuns.Add(gun);
				}
			}
			if(gun != null && gun != m_mainGun){
				m_otherGun = gun;
			}
			m_showNewTask = true;
		}
#endregion

#region 杀戮任务
		// *** 杀戮任务累计击杀
		public int getKillTaskTotal(){
			return decryptNum(m_killTotal);
		}

		private void addKillTotal(){
			GameDataControl data = GameDataControl.getInstance;
			if(data != null && data.KillNumber > 0){
				m_killTotal = encryptNum(getKillTaskTotal() + data.KillNumber);
			}
		}

		// *** 关卡 (从0开始) 已通关: 当前关卡之前的都已通关
		public bool checkKillTaskFinish(int level){
			int current = MapZhongjiChallenge - 1;
			if(level < current){
				return level >= 0;
			}
			return level == current && getLevelFinish() >= 1;
		}

		// *** 累计击杀达到关卡 (从0开始) 的要求
		public bool checkKillTaskTotal(int level){
			SmallMapStruct job = getJob(TSingleton<MapManage>.Instance.m_killJob, level + 1);
			if(job == null){
				return false;
			}
			return getKillTaskTotal() >= job.getKillTaskShowNum();
		}

		// *** 当前关卡通关且累计击杀够了, 开启下一关
		private void checkKillTaskOpen(){
			SmallMapStruct[] jobs = TSingleton<MapManage>.Instance.m_killJob;
			while(jobs != null && MapZhongjiChallenge < jobs.Length
				&& checkKillTaskFinish(MapZhongjiChallenge - 1) && checkKillTaskTotal(MapZhongjiChallenge)){
				m_mapZhongjiChallenge = encryptNum(MapZhongjiChallenge + 1);
				m_levelFinish = encryptNum(0);
			}
		}

		/// <summary>
		/// Kill award tier (0-based, KillTaskAwardManage): 0 kills not reached, 1 can be claimed,
		/// 2 claimed.
		/// </summary>
		public int getKillAwardStateById(int id){
			KillTaskAwardStruct award = getKillAward(id);
			if(award == null){
				return 0;
			}
			if(id < m_killAward.Length && m_killAward[id] == 1){
				return 2;
			}
			return getKillTaskTotal() >= award.getLimitNum() ? 1 : 0;
		}

		private static KillTaskAwardStruct getKillAward(int id){
			KillTaskAwardStruct[] awards = TSingleton<KillTaskAwardManage>.Instance.m_killAward;
			if(awards == null || id < 0 || id >= awards.Length){
				return null;
			}
			return awards[id];
		}

		// *** 领取击杀奖励
		public bool getKillTaskAward(int id){
			if(getKillAwardStateById(id) != 1){
				return false;
			}
			KillTaskAwardStruct award = getKillAward(id);
			for(int i = 0; i < award.getGoodsNum() && i < award.m_award.Length; i++){
				if(award.m_award[i] != null){
					addGoods(award.m_award[i].getMapType(), award.m_award[i].getMapValue());
				}
			}
			if(id >= m_killAward.Length){
				Array.Resize(ref m_killAward, id + 1);
			}
			m_killAward[id] = 1;
			saveData();
			return true;
		}

		// *** 可领取的击杀奖励数量
		public int getKillAwardNotGetNum(){
			KillTaskAwardStruct[] awards = TSingleton<KillTaskAwardManage>.Instance.m_killAward;
			int num = 0;
			for(int i = 0; awards != null && i < awards.Length; i++){
				if(getKillAwardStateById(i) == 1){
					num++;
				}
			}
			return num;
		}
#endregion

#region 七日奖励 成就
		// *** 七日奖励的第几天 (从1开始), 大于7结束
		public int getSevenDay(){
			return m_sevenDay;
		}

		// *** 某天 (从1开始) 0 未领取 1 已领取
		public int getSevenDayStateById(int day){
			if(day < 1 || day > m_sevenDayState.Length){
				return 0;
			}
			return m_sevenDayState[day - 1];
		}

		// *** 领取今天的七日奖励
		public bool getSevenDayGoods(){
			checkDay();
			int day = getSevenDay();
			if(day < 1 || day > 7 || getSevenDayStateById(day) != 0){
				return false;
			}
			SevenDayItem item = TSingleton<SevenDayManage>.Instance.m_sevenDay[day - 1];
			if(item == null){
				return false;
			}
			for(int i = 0; i < item.m_count && i < item.m_goods.Length; i++){
				if(item.m_goods[i] != null){
					addGoods(item.m_goods[i].getGoodsId(), item.m_goods[i].getGoodsNum());
				}
			}
			m_sevenDayState[day - 1] = 1;
			m_alertSevenDay = false;
			saveData();
			return true;
		}

		// *** 成就状态 (从0开始) 0 未达成 1 可领取 2 已领取
		public int getAchievementType(int id){
			AchievementStruct[] achievements = TSingleton<AchievementManage>.Instance.m_achievement;
			if(id < 0 || id >= m_achievement.Length || id >= achievements.Length || achievements[id] == null){
				return 0;
			}
			return m_achievement[id];
		}

		/// <summary>
		/// Sets each achievement not reached (0) to 1 once the count its type names reaches its
		/// value; true when one was set (the caller saves).
		/// </summary>
		private bool checkAchievement(){
			AchievementStruct[] achievements = TSingleton<AchievementManage>.Instance.m_achievement;
			bool changed = false;
			for(int i = 0; i < achievements.Length; i++){
				if(achievements[i] != null && m_achievement[i] == 0 && getAchievementCount(achievements[i].type) >= achievements[i].getValue()){
					m_achievement[i] = 1;
					changed = true;
				}
			}
			return changed;
		}

		// *** 成就类型所计的数量: 1 杀戮任务累计击杀, 2 已通关的首要任务, 3 等级, 4 拥有的枪
		private int getAchievementCount(int type){
			switch(type){
			case 1:
				return getKillTaskTotal();
			case 2:
				int num = MapPrimary - 1;
				for(int r = 1; r < MapRegion; r++){
					MapStruct map = getMapStruct(r);
					num += map != null && map.m_mainJob != null ? map.m_mainJob.Length : 0;
				}
				return num;
			case 3:
				return Level;
			case 4:
				return m_playerGuns.Count;
			}
			return 0;
		}
#endregion

#region 道具
		public int getBombNum(){
			return decryptNum(m_bomb);
		}

		public int getSpecilalBullet(){
			return decryptNum(m_specialBullet);
		}

		public int getSlowTime(){
			return decryptNum(m_slowTime);
		}

		public int getTargetFind(){
			return decryptNum(m_targetFind);
		}

		public bool castBombNum(int num){
			return castProp(ref m_bomb, num);
		}

		public bool castSpecilalBullet(int num){
			return castProp(ref m_specialBullet, num);
		}

		public bool castSlowTime(int num){
			return castProp(ref m_slowTime, num);
		}

		public bool castTargetFind(int num){
			return castProp(ref m_targetFind, num);
		}

		private bool castProp(ref string prop, int num){
			int have = decryptNum(prop);
			if(num <= 0 || have < num){
				return false;
			}
			prop = encryptNum(have - num);
			saveData();
			return true;
		}

		// *** 引导赠送的道具数量 (in a level the HUD's counts follow, so the prop can be used at once)
		public void setBombNum(string num){
			setProp(ref m_bomb, num);
		}

		public void setSpecilalBullet(string num){
			setProp(ref m_specialBullet, num);
		}

		public void setSlowTime(string num){
			setProp(ref m_slowTime, num);
		}

		public void setTargetFind(string num){
			setProp(ref m_targetFind, num);
		}

		private void setProp(ref string prop, string num){
			prop = encryptNum(parseInt(num));
			saveData();
			Player player = (Player)UnityEngine.Object.FindObjectOfType(typeof(Player));
			if(player != null){
				player.UpdatePropsNum();
			}
		}
#endregion

#region 引导
		// *** 下一课: 最小的未完成课程 (1-18)
		public int getGuideId(){
			for(int i = 1; i <= m_guide.Length; i++){
				if(m_guide[i - 1] == 0){
					return i;
				}
			}
			return m_guide.Length + 1;
		}

		// *** 当前步骤: 最小的未完成步骤
		public int getSmallGuideId(){
			for(int i = 1; i <= m_smallGuide.Length; i++){
				if(m_smallGuide[i - 1] == 0){
					return i;
				}
			}
			return m_smallGuide.Length + 1;
		}

		public int getGuideByIndex(int id){
			if(id < 1 || id > m_guide.Length){
				return 0;
			}
			return m_guide[id - 1];
		}

		// *** 完成一课, 下一课的步骤从头开始
		public void setGuideByIndex(int id){
			if(id < 1 || id > m_guide.Length){
				return;
			}
			m_guide[id - 1] = 1;
			m_smallGuide = new int[m_smallGuide.Length];
			saveData();
		}

		/// <summary>
		/// Rewinds a finished lesson so it plays again. The steps start over only when that lesson
		/// is now the next one, so another lesson's steps are kept.
		/// </summary>
		public void castGuidByIndex(int id){
			if(getGuideByIndex(id) == 0){
				return;
			}
			m_guide[id - 1] = 0;
			if(getGuideId() == id){
				m_smallGuide = new int[m_smallGuide.Length];
			}
			saveData();
		}

		public int getSmallGuideByIndex(int id){
			if(id < 1 || id > m_smallGuide.Length){
				return 0;
			}
			return m_smallGuide[id - 1];
		}

		public void setSmallGuideByIndex(int id){
			if(id < 1 || id > m_smallGuide.Length){
				return;
			}
			m_smallGuide[id - 1] = 1;
			saveData();
		}

		// *** 设置步骤状态 (存档中的写法 "1,1,0"), "0" 全部重置
		public void setSmallGuide(string guide){
			int[] list = parseList(guide, m_smallGuide.Length);
			Array.Resize(ref list, m_smallGuide.Length);
			m_smallGuide = list;
			saveData();
		}
#endregion

#region 枪械
		// *** 主枪, 总是有
		public PlayerGunStruct getMainGun(){
			checkUpdateObj();
			return m_mainGun;
		}

		// *** 副枪, 可能没有
		public PlayerGunStruct getOhterGun(){
			return m_otherGun;
		}

		// *** 拥有的枪 (类型 编号 从0开始), 没有时为 null
		public PlayerGunStruct getPlayerGunStruct(int type, int id){
			foreach(PlayerGunStruct gun in m_playerGuns){
				if(gun.GunType == type + 1 && gun.GunId == id + 1){
					return gun;
				}
			}
			return null;
		}

		// *** 拥有的该类型 (从0开始) 中伤害最高的枪的编号 (从0开始), 没有为 -1
		public int getPlayerGunIdByType(int type){
			PlayerGunStruct best = null;
			foreach(PlayerGunStruct gun in m_playerGuns){
				if(gun.GunType == type + 1 && (best == null || gun.Damage > best.Damage)){
					best = gun;
				}
			}
			return best != null ? best.GunId - 1 : -1;
		}

		// *** 新枪: 数据中的初始属性, 配件0级
		private PlayerGunStruct newPlayerGun(GunStruct gunData){
			PlayerGunStruct gun = new PlayerGunStruct();
			gun.GunType = gunData.m_gunType;
			gun.GunId = gunData.m_gunId;
			gun.Damage = gunData.getDamage();
			gun.Accuracy = gunData.getAccuracy();
			gun.Zoom = gunData.getZoom();
			gun.Clip = gunData.getClip();
			gun.Thermal = gunData.getThermal();
			for(int i = 0; i < (int)EnumUpdateAttribute.Number; i++){
				gun.setAttrButeLevel((EnumUpdateAttribute)i, 0);
				gun.setAttrButeTime((EnumUpdateAttribute)i, 0);
			}
			return gun;
		}

		/// <summary>
		/// Buys a gun (1-based type and id) with Money: 1 bought; -1 no such gun; -2 already owned;
		/// -3 not sold for Money (or the first assault rifle still locked); 0 not enough Money.
		/// </summary>
		public int buyGunByMoney(enGunInfoType type, int id){
			return buyGun(type, id, false);
		}

		// *** 用金条购买, 返回值同 buyGunByMoney
		public int buyGunByCoin(enGunInfoType type, int id){
			return buyGun(type, id, true);
		}

		private int buyGun(enGunInfoType type, int id, bool useCoin){
			if(!m_isLoad){
				return -1;
			}
			GunStruct gunData = TSingleton<GunDataManage>.Instance.getGun((int)type - 1, id - 1);
			if(gunData == null){
				return -1;
			}
			if(getPlayerGunStruct((int)type - 1, id - 1) != null){
				return -2;
			}
			// 突击步枪的第一把枪 通关解锁 (GunBuyPanelManage)
			if(type == enGunInfoType.Gun_Type_2 && id == 1 && getLockInfo(3) != 1){
				return -3;
			}
			int price = useCoin ? gunData.getNeedCoin() : gunData.getNeedMoney();
			if(price <= 0 || price == int.MaxValue){
				return -3;
			}
			if((useCoin ? Coin : Money) < price){
				return 0;
			}
			if(useCoin){
				addCoin(-price);
			}else{
				addMoney(-price);
			}
			m_playerGuns.Add(newPlayerGun(gunData));
			checkAchievement();
			saveData();
			return 1;
		}

		/// <summary>
		/// Equips an owned gun (1-based) as main (slot 1) or secondary (slot 2); the gun in the
		/// other slot swaps places. False when not owned, a bad slot, or the main slot would be
		/// left empty.
		/// </summary>
		public bool equipGun(enGunInfoType type, int id, int slot){
			PlayerGunStruct gun = getPlayerGunStruct((int)type - 1, id - 1);
			if(gun == null){
				return false;
			}
			if(slot == 1){
				if(gun != m_mainGun){
					if(gun == m_otherGun){
						m_otherGun = m_mainGun;
					}
					m_mainGun = gun;
				}
			}else if(slot == 2){
				if(gun != m_otherGun){
					if(gun == m_mainGun){
						if(m_otherGun == null){
							return false;
						}
						m_mainGun = m_otherGun;
					}
					m_otherGun = gun;
				}
			}else{
				return false;
			}
			saveData();
			return true;
		}

		// *** 装备状态 (从1开始): 0 拥有未装备, 1 主枪, 2 副枪, 3 未拥有, -1 没有此枪
		public int checkEquip(enGunInfoType type, int id){
			if(TSingleton<GunDataManage>.Instance.getGun((int)type - 1, id - 1) == null){
				return -1;
			}
			PlayerGunStruct gun = getPlayerGunStruct((int)type - 1, id - 1);
			if(gun == null){
				return 3;
			}
			if(gun == m_mainGun){
				return 1;
			}
			if(gun == m_otherGun){
				return 2;
			}
			return 0;
		}

		/// <summary>
		/// Upgrades one part of an owned gun (1-based) one level for Money, with the cost and time
		/// of that level's row: 2 done now (no time); 1 paid, finishing after the row's cdTime;
		/// -1 no data; -2 not owned; -3 part at the top level; -4 a timed upgrade of this gun is
		/// still running; -5 no such part; 0 not enough Money.
		/// </summary>
		public int updateGunByMoney(enGunInfoType type, int id, EnumUpdateAttribute attr){
			GunStruct gunData = TSingleton<GunDataManage>.Instance.getGun((int)type - 1, id - 1);
			if(gunData == null){
				return -1;
			}
			if((int)attr < 0 || attr >= EnumUpdateAttribute.Number){
				return -5;
			}
			PlayerGunStruct gun = getPlayerGunStruct((int)type - 1, id - 1);
			if(gun == null){
				return -2;
			}
			int level = gun.getAttrButeLevel(attr);
			if(level >= GunDataManage.GunMaxLevel){
				return -3;
			}
			for(int i = 0; i < (int)EnumUpdateAttribute.Number; i++){
				if(gun.getAttrButeTime((EnumUpdateAttribute)i) != 0){
					return -4;
				}
			}
			GunAttributeManage row = gunData.m_gunAttribute[(int)attr, level];
			if(row == null){
				return -1;
			}
			// updateType -1: the gun has no such part.
			if(row.UpdateType <= 0){
				return -5;
			}
			int price = row.getNeedMoney();
			if(price < 0 || price == int.MaxValue){
				return -1;
			}
			if(Money < price){
				return 0;
			}
			addMoney(-price);
			gun.setAttrButeLevel(attr, level + 1);
			if(row.getCdTime() <= 0){
				// Adds the row's bonuses and saves.
				gun.UpdateGun(attr);
				return 2;
			}
			// The timer uses PlayerGunStruct's clock, which CheckTime compares with.
			gun.setAttrButeTime(attr, Tools.currentTimeMillis());
			gun.m_timeAttr = attr;
			saveData();
			return 1;
		}

		/// <summary>
		/// Finishes the running timed upgrades of an owned gun (1-based) now for gold (getCDCoin of
		/// each): 1 done; -1 no data; -2 not owned; -3 nothing running; -4 not enough Coin.
		/// </summary>
		public int fastUpdateGunCDTime(enGunInfoType type, int id, EnumUpdateAttribute attr){
			if(TSingleton<GunDataManage>.Instance.getGun((int)type - 1, id - 1) == null){
				return -1;
			}
			PlayerGunStruct gun = getPlayerGunStruct((int)type - 1, id - 1);
			if(gun == null){
				return -2;
			}
			long coin = 0;
			List<EnumUpdateAttribute> running = new List<EnumUpdateAttribute>();
			for(int i = 0; i < (int)EnumUpdateAttribute.Number; i++){
				if(gun.getAttrButeTime((EnumUpdateAttribute)i) != 0){
					running.Add((EnumUpdateAttribute)i);
					coin += getCDCoin(type, id, (EnumUpdateAttribute)i);
				}
			}
			if(running.Count == 0){
				return -3;
			}
			if(Coin < coin){
				return -4;
			}
			addCoin(-(int)coin);
			foreach(EnumUpdateAttribute part in running){
				// Adds the row's bonuses, clears the timer and saves.
				gun.UpdateGun(part);
			}
			return 1;
		}

		// *** 加速该配件正在进行的升级需要的金条 (该级数据 cdCoin), 没有升级时为0
		public int getCDCoin(enGunInfoType type, int id, EnumUpdateAttribute attr){
			GunStruct gunData = TSingleton<GunDataManage>.Instance.getGun((int)type - 1, id - 1);
			PlayerGunStruct gun = getPlayerGunStruct((int)type - 1, id - 1);
			if(gunData == null || gun == null || (int)attr < 0 || attr >= EnumUpdateAttribute.Number){
				return 0;
			}
			int level = gun.getAttrButeLevel(attr);
			if(gun.getAttrButeTime(attr) == 0 || level < 1 || level > GunDataManage.GunMaxLevel){
				return 0;
			}
			GunAttributeManage row = gunData.m_gunAttribute[(int)attr, level - 1];
			return row != null ? row.getCdCoin() : 0;
		}

		// *** 每日枪 (每天更换)
		public GunStruct getDailyGun(){
			checkDay();
			return TSingleton<GunDataManage>.Instance.getGun(m_dailyGunType - 1, m_dailyGunId - 1);
		}

		// *** 每日枪类型 编号 (从1开始)
		public int getDailyGunType(){
			checkDay();
			return m_dailyGunType;
		}

		public int getDailyGunId(){
			checkDay();
			return m_dailyGunId;
		}

		// *** 每日枪满级属性: 初始值加所有配件所有等级的加成
		public float getDailyGunMaxAcc(){
			GunStruct gun = getDailyGun();
			return gun != null ? gun.getAccuracy() + sumAttribute(gun, 1) : 0f;
		}

		public float getDailyGunMaxZoom(){
			GunStruct gun = getDailyGun();
			return gun != null ? gun.getZoom() + sumAttribute(gun, 2) : 0f;
		}

		public int getDailyGunMaxClip(){
			GunStruct gun = getDailyGun();
			return gun != null ? (int)(gun.getClip() + sumAttribute(gun, 3)) : 0;
		}

		public float getDailyGunMaxTheram(){
			GunStruct gun = getDailyGun();
			return gun != null ? gun.getThermal() + sumAttribute(gun, 4) : 0f;
		}

		// *** 所有配件所有等级的加成: 1 精准度 2 倍率 3 弹夹 4 热度
		private static float sumAttribute(GunStruct gun, int stat){
			float sum = 0;
			foreach(GunAttributeManage row in gun.m_gunAttribute){
				if(row == null || row.UpdateType <= 0){
					continue;
				}
				switch(stat){
				case 1:
					sum += row.getAccuracy();
					break;
				case 2:
					sum += row.getZoom();
					break;
				case 3:
					sum += row.getClip();
					break;
				case 4:
					sum += row.getThermal();
					break;
				}
			}
			return sum;
		}

		// *** 杀戮任务教学用的重机枪 (第一把重机枪)
		public GunStruct getTechKillTaskGun(){
			return TSingleton<GunDataManage>.Instance.getGun((int)enGunInfoType.Gun_Type_3 - 1, 0);
		}
#endregion

#region 商店
		// *** 订单号
		public string getOrderId(){
			return string.Format("{0}{1:D4}", nowMillis(), m_rand.Next(10000));
		}

		// *** 锁定信息 (1-7): 0 未购买 1 已购买 -1 不提供
		public int getLockInfo(int id){
			if(id < 1 || id > m_lockInfo.Length){
				return -1;
			}
			return m_lockInfo[id - 1];
		}

		// *** 第一个未购买的礼包 (锁定信息id), 都买了为1
		public int getNotBuyId(){
			foreach(int id in m_liBaoLockId){
				if(getLockInfo(id) == 0){
					return id;
				}
			}
			return m_liBaoLockId[0];
		}

		/// <summary>
		/// Pays for goodsId through the billing. Only a paid answer, which comes on a later frame,
		/// gives the goods, saves and then calls m_rmbCallBack (the one set at that time). Unpaid:
		/// nothing is given and nothing called.
		/// </summary>
		public void RMBBuyGoods(int goodsId){
			CmBillingAndroid.Instance.Pay(string.Format("{0:D3}", goodsId), delegate(bool paid){
				if(!paid){
					return;
				}
				if(!giveRMBGoods(goodsId)){
					return;
				}
				saveData();
				if(m_rmbCallBack != null){
					m_rmbCallBack();
				}
			});
		}

		/// <summary>
		/// 0-5 Coin packs, 6-11 Money packs (IapManage), 12/13/20/21/22 gift packs (LiBaoDataManage,
		/// locks 1/2/4/5/6), 19 the first assault rifle unlocked (lock 3), 23 the starter pack:
		/// 1000 Money (lock 7). No other id is sold.
		/// </summary>
		private bool giveRMBGoods(int goodsId){
			if(goodsId >= 0 && goodsId <= 5){
				Iap iap = TSingleton<IapManage>.Instance.m_iapCoin[goodsId];
				if(iap == null){
					return false;
				}
				addCoin(iap.gatValueData() + iap.getAddData());
				return true;
			}
			if(goodsId >= 6 && goodsId <= 11){
				Iap iap = TSingleton<IapManage>.Instance.m_iapMoney[goodsId - 6];
				if(iap == null){
					return false;
				}
				addMoney(iap.gatValueData() + iap.getAddData());
				return true;
			}
			int liBao = Array.IndexOf(m_liBaoGoodsId, goodsId);
			if(liBao >= 0){
				return giveLiBao(liBao);
			}
			if(goodsId == 19){
				m_lockInfo[2] = 1;
				return true;
			}
			if(goodsId == 23){
				addGoods(7, 1000);
				m_lockInfo[6] = 1;
				m_isBuyXinshou = true;
				return true;
			}
			return false;
		}

		// *** 礼包 (位置 0-4): 金钱 道具 和赠送的枪
		private bool giveLiBao(int index){
			LiBaoData data = LiBaoDataManage.Instance.m_liBaoData[index];
			if(data == null){
				return false;
			}
			addGoods(7, data.getMoney());
			addGoods(6, data.getCoin());
			addGoods(1, data.getBomb());
			addGoods(2, data.getBullt());
			addGoods(3, data.getTime());
			addGoods(4, data.getTarget());
			if(data.getGiveGun() && getPlayerGunStruct(data.getGunType() - 1, data.getGunId() - 1) == null){
				GunStruct gunData = TSingleton<GunDataManage>.Instance.getGun(data.getGunType() - 1, data.getGunId() - 1);
				if(gunData != null){
					m_playerGuns.Add(newPlayerGun(gunData));
				}
			}
			m_lockInfo[m_liBaoLockId[index] - 1] = 1;
			m_isBuyLiBao = true;
			checkAchievement();
			return true;
		}
#endregion
}
