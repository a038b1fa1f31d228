/*
 * Runs a step-by-step tutorial over the game's menus and shooting scenes, driven each frame by
 * Update. The current lesson (m_id) and step (m_sid) are read from PlayerData and checked in
 * guide(), guideBoss() and guideNewGun(). Each of these shows a prompt on the GuideMaskLayer and
 * registers an end callback. When the prompt ends, smallIdCallBack stores the step and moves on,
 * and IdCallBack stores the lesson and reloads both ids from PlayerData. m_hasShow is the shared
 * gate: while a prompt is up no new one is chosen, and both callbacks clear it. m_inSect holds the
 * ordinary lessons back while the secret-mission lesson runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuideManage : MonoBehaviour {

	public GuideMaskLayer m_layer;
	public GameObject m_root;
	public GuideGetGun m_getGun;
	public ShowGunControl m_showGun;
	public UISwitchInputControl m_inputControl;
	public Gun m_gun;
	public GameObject m_StartItemShou;
	public GameObject m_ArrowPointObj;

	public GameObject m_switch_BackItemObj;
	public GameObject m_switch_WriteObj;
	public GameObject m_switch_StartItemObj;
	public GameObject m_switch_UpdateGunObj;
	public GameObject m_switch_update1Obj;
	public GameObject m_switch_DayTaskItemObj;
	public GameObject m_switch_KillTaskItemObj;
	public GameObject m_switch_MoneyTaskItemObj;
	public GameObject m_switch_SecreTaskItemObj;
	public GameObject m_scene_aimOpenItemObj;
	public GameObject m_scene_aimControlObj;
	public GameObject m_scene_shootItemObj;
	public GameObject m_scene_snooperItemObj;
	public GameObject m_scene_prop4ItemObj;
	public GameObject m_scene_prop3ItemObj;
	public GameObject m_scene_prop2ItemObj;
	public GameObject m_scene_prop1ItemObj;
	public GameObject m_scene_MouseLookObj;
	public Transform m_scene_KillTypeTransform;

	/// <summary>
	/// Scratch offset passed to ShowSphere; each branch overwrites all three components before use,
	/// so no value carries over between prompts.
	/// </summary>
	private Vector3 m_addPoint = Vector3.zero;
	/// <summary>
	/// Current lesson index as given by PlayerData.getGuideId; guide() switches on it, and addId
	/// stores it as complete.
	/// </summary>
	private int m_id;
	/// <summary>
	/// Current step inside the lesson. Sequential lessons advance it by one in addSmallId.
	/// Scene-driven branches assign it directly before showing a prompt, so the persisted step
	/// index matches the prompt that was shown.
	/// </summary>
	private int m_sid;

	/// <summary>
	/// True while a prompt is on screen; Update calls the guide methods only when it is false, so
	/// at most one prompt is chosen at a time.
	/// </summary>
	public bool m_hasShow = false;
	/// <summary>
	/// Set when a lesson begins showing content and cleared by addId when the lesson is stored as
	/// complete.
	/// </summary>
	public bool m_inGuide = false;

	/// <summary>
	/// Enables setInfo to react to aim slider values; only the aim-control step sets it, and both
	/// callbacks clear it.
	/// </summary>
	private bool m_inAimControl = false;
	/// <summary>
	/// Set by ShowShoot while the fire button is highlighted; Update uses it to close the layer
	/// once m_root goes inactive.
	/// </summary>
	private bool m_shoot = false;
	private GameObject m_cloneObj;
	public GameObject m_aimControlPObj;
	/// <summary>
	/// Decided once in Start; when false, Update returns at once and no tutorial runs.
	/// </summary>
	private bool _isGuideShow = false;
	/// <summary>
	/// Public and reset in Start; lessons 4 and 11 wait until something outside this class sets it
	/// to true.
	/// </summary>
	public bool m_inGame = false;
	/// <summary>
	/// -1 means no baseline yet; setInfo stores the first parsed aim value here and compares later
	/// values against it.
	/// </summary>
	private float m_oldaimValue = -1;
	/// <summary>
	/// Blocks guideBoss from running again each frame after it has run; only smallIdCallBack clears
	/// it.
	/// </summary>
	private bool t_islockBoss = false;
	/// <summary>
	/// Becomes true once a qualifying gun is seen and is never set back to false in this class.
	/// </summary>
	private bool t_unlock = false;
	/// <summary>
	/// True while the secret-mission lesson from guideBoss is running; the lesson cases in guide()
	/// return early while it is set.
	/// </summary>
	private bool m_inSect = false;
	/// <summary>
	/// Last value given to ShowShoot, so the prompt is only rebuilt when the aim-at-enemy result
	/// changes.
	/// </summary>
	private bool m_shootOldState = false;
	/// <summary>
	/// Counter for the map-10 hint in lesson 11; -1 marks that the hint has already been shown.
	/// </summary>
	private int m_isMessageShow_10 = 0;
	public UILabel m_aimLabel;

	// Use this for initialization
	void Start () {
		// The tutorial is only used in region 1 below map 24; anywhere else the mask layer is
		// destroyed and its assets can be unloaded.
		if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary  <24){
			_isGuideShow = true;
			m_id = PlayerData.Instance.getGuideId();
			m_sid = PlayerData.Instance.getSmallGuideId();
			m_hasShow = false;
			m_inGame = false;

			// On maps 13 and 22, subId passes lesson 13 or 16 to castGuidByIndex and then reloads
			// m_id and m_sid, so the lessons tied to those maps start from PlayerData's updated
			// state.
			if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary == 13){
				subId(13);
			}else if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary == 22){
				subId(16);
			}
		
			// Maps 3 and 6 also turn on the extra start-item pointer, if one is assigned.
			if (PlayerData.Instance.MapPrimary == 3 || PlayerData.Instance.MapPrimary == 6){
				if (m_StartItemShou != null){
					m_StartItemShou.SetActive(true);
				}
			}

		}else{
			if (m_layer != null){
				// Once the layer object is destroyed, the references to it and to m_getGun are
				// cleared, and UnloadUnusedAssets can then free what only the layer used.
				Destroy(m_layer.gameObject);
				m_getGun = null;
				m_layer = null;
				Resources.UnloadUnusedAssets();
			}
		}
	}

	void Update () {
		if (!_isGuideShow)
			return;
		if (!m_hasShow){
			// guide() may set m_hasShow, but the boss unlock and daily-map checks below still run
			// in this frame whatever it returned.
			guide();
			// The secret-mission lesson (index 18) is unlocked by owning a gun of type 1 with
			// damage of at least 134. The main gun is checked first, then the other gun. For
			// example, a type-1 main gun with damage 140 sets t_unlock, while damage 133 does not.
			if (!m_hasShow && PlayerData.Instance.getGuideByIndex(18)==0){
				if (PlayerData.Instance.getMainGun() != null && PlayerData.Instance.getMainGun().Damage >= 134 && PlayerData.Instance.getMainGun().GunType == 1){
					t_unlock = true;
				}
				if (!t_unlock && PlayerData.Instance.getOhterGun() != null && PlayerData.Instance.getOhterGun().Damage >= 134 && PlayerData.Instance.getOhterGun().GunType == 1){
					t_unlock = true;
				}
			}
			// On the daily map, lesson 17 (new-weapon training) runs through guideNewGun instead
			// of guide().
			if (PlayerData.Instance.getStartGameType() == MapType.DailyMap && PlayerData.Instance.getGuideByIndex(17)==0){
				guideNewGun();
			}
			// The boss lesson also needs the black-ops flag of region 1 and must not already be
			// locked in by an earlier call.
			if (t_unlock && PlayerData.Instance.getGuideByIndex(18)==0 && !t_islockBoss && PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapBlackOps==1){
				guideBoss();
			}
		}
		// When the fire-button prompt is up and m_root has been turned off, the layer is closed
		// here without advancing the step.
		if (m_hasShow && m_shoot && !m_root.activeSelf){
			m_layer.exit();

		}
		// Until lesson 4 is stored, in the shoot or aim scene after step 4, the fire-button
		// highlight follows techAimToEnemy every frame. ShowShoot ignores repeated values, so the
		// prompt is only built or closed on a change.
		if (PlayerData.Instance.getGuideByIndex(4)==0){
			if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene || PlayerData.Instance.m_playerInScene == GameScene.GameAimScene) {
				if (m_gun != null && m_sid > 4){
					ShowShoot(m_gun.techAimToEnemy());
				}
			}
		}

	}

	/// <summary>
	/// Secret-mission lesson. Steps 1 and 2 are messages in sequence. After that, the step is
	/// picked from the scene and the first unfinished persisted step valid there. Once step 6 is
	/// stored, m_id is forced to 18 so IdCallBack stores lesson 18, whatever lesson was current.
	/// </summary>
	public void guideBoss(){
		if (PlayerData.Instance.m_isLevelUp || PlayerData.Instance.m_updateGun)
			return;
		// Setting m_inSect here makes every ordinary lesson in guide() wait until IdCallBack
		// clears it at the end of this lesson.
		t_islockBoss = true;
		m_inSect = true;
		m_inGuide = true;
		switch(m_sid){
		case 1:
			m_layer.ShowOnlyMessage(true,"恭喜三哥，解锁秘密行动任务。",0);
			m_hasShow = true;
			m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			break;
		case 2:
			m_layer.ShowOnlyMessage(true,"射杀战犯Boss，这里全是肥差啊，这银元奖励的可哗哗的，三哥一个也别放过。",0);
			m_hasShow = true;
			m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			break;
		default:
			// Steps 3 and 4 both point at the back button, one in the gun upgrade scene and one in
			// the gun choice scene. This lets the player reach the map screen from either place.
			if (PlayerData.Instance.m_playerInScene == GameScene.UpdateGunScene && PlayerData.Instance.getSmallGuideByIndex(3)==0){
				m_sid = 3;
				m_addPoint.x = 80;m_addPoint.y = -80;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_switch_BackItemObj,true,0,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.ChoseGunScene && PlayerData.Instance.getSmallGuideByIndex(4)==0){
				m_sid = 4;
				m_addPoint.x = 80;m_addPoint.y = -80;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_switch_BackItemObj,true,0,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene && PlayerData.Instance.getSmallGuideByIndex(5)==0){
				m_sid = 5;
				m_addPoint.x = -215;m_addPoint.y = 90;m_addPoint.z = 0;//秘密行动的选择
				m_layer.ShowSphere(m_addPoint,false,m_switch_SecreTaskItemObj,true,180,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene && PlayerData.Instance.getSmallGuideByIndex(6)==0){
				m_sid = 6;
				m_addPoint.x = 0;m_addPoint.y = 150;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_switch_StartItemObj,true,180,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.getSmallGuideByIndex(6)==1){
				m_id = 18;
				IdCallBack();
			}
			break;
		}

	}
	/// <summary>
	/// Daily-map new-weapon lesson: step 1 shows a message, and step 2 stores lesson 17 by setting
	/// m_id before IdCallBack. This works even though m_id held another lesson.
	/// </summary>
	public void guideNewGun(){
		if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene || PlayerData.Instance.m_playerInScene == GameScene.GameAimScene) {
			m_inGuide = true;
			switch(m_sid){
			case 1:
				m_layer.ShowOnlyMessage(true,"恭喜三哥，新武器训练场每天有新武器供三哥训练用。都杠杠的，贼亮贼亮的，，",0);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				break;
			case 2:
				m_id = 17;
				IdCallBack();
				break;
			}
		}
	}

	/// <summary>
	/// Edge-triggered: the prompt is only built or closed when the state differs from the last
	/// call.
	/// </summary>
	public void ShowShoot(bool state){
		if (m_shootOldState==state){
			return;
		}
		m_shootOldState = state;
		if (state){
			// With the layer's BoxCollider off, the layer itself no longer picks up touches during
			// this prompt; only the highlighted fire button copy and its label are shown, and the
			// sphere is hidden.
			m_layer.gameObject.GetComponent<BoxCollider>().enabled = false;
			m_addPoint.x = 0;m_addPoint.y = 170;m_addPoint.z = 0;
			m_layer.ShowSphere(m_addPoint,false,m_scene_shootItemObj,true,180,true,true).SetActive(true);
			m_layer.m_sphere.SetActive(false);
			m_layer.gameObject.GetComponent<BoxCollider>().enabled = false;
			m_hasShow = true;
			m_layer.m_aimZi.SetActive(true);
			m_layer.m_aimZi.GetComponent<UILabel>().text = "点击开火,射杀敌人。";
			m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			// m_shoot is set last, so Update's close check can only act once the prompt is fully
			// built.
			m_layer.setCalGun();
			m_shoot = true;
		}else{
			m_layer.exit();
			m_shoot = false;
		}
	}
	/// <summary>
	/// Main lesson dispatcher, called from Update whenever no prompt is showing. Each case checks
	/// its own map, mode and scene conditions and returns without action until they hold. As a
	/// result a lesson can wait over many frames and scenes. A shown prompt's end callback advances
	/// m_sid; the last step calls IdCallBack to move to PlayerData's next lesson.
	/// </summary>
	public void guide () {
		// No prompt starts while a level-up or gun-upgrade screen is active; Update keeps calling,
		// so the step resumes once both flags clear.
		if (PlayerData.Instance.m_isLevelUp || PlayerData.Instance.m_updateGun)
			return;


		switch(m_id){
		case 1:
			if (m_inSect)
				return;
			switch(m_sid){
			case 1:
				m_inGuide = true;
				m_layer.ShowOnlyMessage(true,"三哥，我是娴淑。您的武器九九式狙击步枪，已经给您带来了，我可给擦的亮亮的，，",0);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);

				// Each shown step also records an analytics event under "guide", keyed by lesson
				// and step.
				Dictionary<string ,object> parameters11 = new Dictionary<string ,object>();
				parameters11 .Add("guide_1_1", "引导对话");
				TalkingDataGA.OnEvent("guide", parameters11); 
				break;
			case 2:
				m_layer.ShowOnlyMessage(false,string.Empty,0);
				// This step hands control to the GuideGetGun panel; its own end callback,
				// GetGunCallBack, closes the layer and advances the step.
				m_getGun.showInfo();
				m_hasShow = true;
				m_getGun.m_endCallBack = new GuideGetGun.endFunction(GetGunCallBack);

				Dictionary<string ,object> parameters12 = new Dictionary<string ,object>();
				parameters12 .Add("guide_1_2", "送枪");
				TalkingDataGA.OnEvent("guide", parameters12); 
				break;
			case 3:
				IdCallBack();
				break;
			}
			break;
		case 2:
			if (m_inSect)
				return;
			switch(m_sid){
			case 1:
				m_inGuide = true;
				m_layer.ShowOnlyMessage(true,"三哥，啥也别说，先弄死一个敌人，给咱家人出出气。你可把握点。",0);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);

				Dictionary<string ,object> parameters21 = new Dictionary<string ,object>();
				parameters21 .Add("guide_2_1", "对话");
				TalkingDataGA.OnEvent("guide", parameters21); 
				break;
			case 2:
				IdCallBack();
				break;
			}
			break;
		case 3:
			if (m_inSect)
				return;
			switch(m_sid){
			case 1:
				// Step 1 only makes sense in the gun choice scene; anywhere else it is stored and
				// skipped at once, so step 2 can show on the next frame.
				if (PlayerData.Instance.m_playerInScene == GameScene.ChoseGunScene){
					m_inGuide = true;
					m_addPoint.x = 80;m_addPoint.y = -80;m_addPoint.z = 0;
					m_layer.ShowSphere(m_addPoint,false,m_switch_BackItemObj,true,0,true,true).SetActive(true);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
					Dictionary<string ,object> parameters31 = new Dictionary<string ,object>();
					parameters31 .Add("guide_3_1", "从买枪界面引导");
					TalkingDataGA.OnEvent("guide", parameters31); 
				}else{
					smallIdCallBack();
				}
				break;
			case 2:
				m_layer.ShowOnlyMessage(true,string.Empty,1);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);

				Dictionary<string ,object> parameters32 = new Dictionary<string ,object>();
				parameters32 .Add("guide_3_2", "引导");
				TalkingDataGA.OnEvent("guide", parameters32); 
				break;
			case 3:
				m_layer.ShowOnlyMessage(true,"三哥 这里是任务说明，三哥可看准了。别给咱丢人。",0);
				// The write object is moved under the layer's clone parent only long enough to
				// read its localPosition in that parent's space. Unity keeps the world position
				// when parent is set this way. The original parent is restored before anything
				// else can see the change.
				Transform oldParent = m_switch_WriteObj.transform.parent;
				m_switch_WriteObj.transform.parent = m_layer.m_cloneParentsObj.transform;
				m_hasShow = true;
				m_layer.m_bg.SetActive(false);
				m_layer.m_sphere.SetActive(true);
				m_layer.m_sphere.GetComponent<GuideSprite>().setInfo(m_switch_WriteObj.transform.localPosition,260,120);
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				m_switch_WriteObj.transform.parent = oldParent;

				Dictionary<string ,object> parameters33 = new Dictionary<string ,object>();
				parameters33 .Add("guide_3_3", "对话3-3");
				TalkingDataGA.OnEvent("guide", parameters33); 
				break;
			case 4:
				m_addPoint.x = 0;m_addPoint.y = 150;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_switch_StartItemObj,true,180,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);

				Dictionary<string ,object> parameters34 = new Dictionary<string ,object>();
				parameters34 .Add("guide_3_4", "引导进游戏");
				TalkingDataGA.OnEvent("guide", parameters34); 
				break;
			case 5:
				IdCallBack();
				break;
			}
			break;
		// Swipe and scope lesson: it runs only inside a started master-map game, with m_inGame
		// set.
		case 4:
			if (m_inSect)
				return;
			if (!m_inGame)
				return;
			if (PlayerData.Instance.getStartGameType()!=MapType.MasterMap)
				return;
			switch(m_sid){
			case 1:
				m_inGuide = true;
				m_layer.ShowOnlyMessage(false,string.Empty,2);
				m_layer.ShowOnlySphere(m_scene_KillTypeTransform.localPosition, new Vector3(3,3,0));
				m_layer.m_shou.SetActive(true);
				// The hand sprite is placed 200 left and 90 up from the kill-type marker, rotated
				// 180 degrees, and plays the left-right swipe animation.
				m_layer.m_shou.transform.localPosition = m_scene_KillTypeTransform.localPosition+new Vector3(-200,90,0);
				m_layer.m_shou.transform.localEulerAngles = new Vector3(0,0,180);
				m_layer.m_shou.GetComponent<GuideShouAnim>().runRLMove(); 
				UITexture _lr = m_layer.m_guideLR.GetComponent<UITexture>();
				// The left-right hint is shifted left by 42% of its texture width; for a width of
				// 500 that is 210 units left of the marker.
				m_layer.m_guideLR.transform.localPosition = m_scene_KillTypeTransform.localPosition-new Vector3(_lr.width*0.42f,0,0);
				m_layer.m_guideLR.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
				m_layer.m_teachMove = true;

				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				m_hasShow = true;

				Dictionary<string ,object> parameters41 = new Dictionary<string ,object>();
				parameters41 .Add("guide_4_1", "滑动引导");
				TalkingDataGA.OnEvent("guide", parameters41); 
				break;
			case 2:
				m_addPoint.x = 0;m_addPoint.y = 170;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_scene_aimOpenItemObj,true,180,true,true,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_aimZi.SetActive(true);
				m_layer.m_aimZi.GetComponent<UILabel>().text = "点击开启瞄准镜";
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);

				Dictionary<string ,object> parameters42 = new Dictionary<string ,object>();
				parameters42 .Add("guide_4_2", "点击开镜引导");
				TalkingDataGA.OnEvent("guide", parameters42); 
				break;
			case 3:
				m_addPoint.x = -120;m_addPoint.y = 170;m_addPoint.z = 0;
				// The aim control is cloned, put under m_aimControlPObj and given the original's
				// layer, scale and local position. This way the copy sits where the real slider
				// is. With m_inAimControl set, setInfo can then watch the slider values.
				m_cloneObj = m_layer.ShowSphere(m_addPoint,false,m_scene_aimControlObj,false,-90,false,true);
				m_cloneObj.transform.parent = m_aimControlPObj.transform;
				m_aimControlPObj.layer = m_scene_aimControlObj.layer;
				m_cloneObj.transform.localScale = Vector3.one;
				m_cloneObj.transform.localPosition = m_scene_aimControlObj.transform.localPosition;
				m_hasShow = true;
				m_inAimControl = true;
				m_layer.setSphereActive(false);
				m_cloneObj.SetActive(true);
				m_layer.m_aimZi.SetActive(true);
				m_layer.m_aimZi.GetComponent<UILabel>().text = "滑动调节瞄准镜";
				m_layer.m_shou.GetComponent<GuideShouAnim>().runUDMove(); 
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				m_layer.m_xia.SetActive(true);

				Dictionary<string ,object> parameters43 = new Dictionary<string ,object>();
				parameters43 .Add("guide_4_3", "望远镜调节引导");
				TalkingDataGA.OnEvent("guide", parameters43); 
				break;
			case 4:
				m_layer.ShowOnlyMessage(false,string.Empty,3);
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				m_hasShow = true;
				m_layer.setMovToTarget();
				break;
			case 5:
				break;
			case 6:
				break;
			}
			break;
		// From lesson 5 on, step 1 is a message in sequence. Later steps are chosen by scene and
		// the persisted step flags, and the lesson closes once step 5 is stored.
		case 5:
			if (m_inSect)
				return;
			if (PlayerData.Instance.MapPrimary <= 1)
				return;
			switch(m_sid){
			case 1:
				m_inGuide = true;
				if (PlayerData.Instance.m_playerInScene == GameScene.GameIndex || PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene){
					m_layer.ShowOnlyMessage(true,"果然是我三哥，刘得贵那个挨千刀的，又想祸祸咱家，三哥你可要给他点颜色看看。",0);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);

					Dictionary<string ,object> parameters51 = new Dictionary<string ,object>();
					parameters51 .Add("guide_5_1", "第二关引导对话");
					TalkingDataGA.OnEvent("guide", parameters51); 
				}
				break;
			default:
				if (PlayerData.Instance.m_playerInScene == GameScene.GameIndex && PlayerData.Instance.getSmallGuideByIndex(2)==0){
					m_sid = 2;
					m_addPoint.x = 80;m_addPoint.y = -80;m_addPoint.z = 0;
					m_layer.ShowSphere(m_addPoint,false,m_switch_BackItemObj,true,0,true,true).SetActive(true);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);

					Dictionary<string ,object> parameters52 = new Dictionary<string ,object>();
					parameters52 .Add("guide_5_2", "买枪界面引导进入");
					TalkingDataGA.OnEvent("guide", parameters52); 
				}else if (PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene && PlayerData.Instance.getSmallGuideByIndex(3)==0){
					m_sid = 3;
					m_addPoint.x = 0;m_addPoint.y = 150;m_addPoint.z = 0;
					m_layer.ShowSphere(m_addPoint,false,m_switch_StartItemObj,true,180,true,true).SetActive(true);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);

					Dictionary<string ,object> parameters53 = new Dictionary<string ,object>();
					parameters53 .Add("guide_5_3", "关卡界面引导进入");
					TalkingDataGA.OnEvent("guide", parameters53); 
				}else if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene && PlayerData.Instance.getSmallGuideByIndex(4)==0){
					m_sid = 4;
					m_layer.ShowOnlyMessage(true,"三哥，这是热能模式，可以迅速找到敌人。",0);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);

					Dictionary<string ,object> parameters54 = new Dictionary<string ,object>();
					parameters54 .Add("guide_5_4", "热能镜对话");
					TalkingDataGA.OnEvent("guide", parameters54); 
				}else if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene && PlayerData.Instance.getSmallGuideByIndex(5)==0){
					m_sid = 5;
					m_addPoint.x = 0;m_addPoint.y = 150;m_addPoint.z = 0;
					m_layer.ShowSphere(m_addPoint,false,m_scene_snooperItemObj,true,180,true,true).SetActive(true);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);

					Dictionary<string ,object> parameters55 = new Dictionary<string ,object>();
					parameters55 .Add("guide_5_5", "提示点击热能镜");
					TalkingDataGA.OnEvent("guide", parameters55); 
				}else if (PlayerData.Instance.getSmallGuideByIndex(5)==1){
					IdCallBack();
				}
				break;
			}	
			break;
		// Same scene-driven pattern as lesson 5, needing a map above 3; step 4 also calls
		// addGuideSign(1) on the Player before the shooting hint.
		case 6:
			if (m_inSect)
				return;
			if (PlayerData.Instance.MapPrimary <= 3)
				return;
			switch(m_sid){
			case 1:
				if (PlayerData.Instance.m_playerInScene == GameScene.GameIndex || PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene){
					m_layer.ShowOnlyMessage(true,"还有那个叫什么太君小野的，天天来咱家，一双色眯眯的眼睛，盯着我看啊，看啊。。。猥琐呀。。那个太猥琐了。。。",0);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
					m_inGuide = true;
				}
				break;
			default:
				if (PlayerData.Instance.m_playerInScene == GameScene.GameIndex && PlayerData.Instance.getSmallGuideByIndex(2)==0){
					m_sid = 2;
					m_addPoint.x = 80;m_addPoint.y = -80;m_addPoint.z = 0;
					m_layer.ShowSphere(m_addPoint,false,m_switch_BackItemObj,true,0,true,true).SetActive(true);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				}else if (PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene && PlayerData.Instance.getSmallGuideByIndex(3)==0){
					m_sid = 3;
					m_addPoint.x = 0;m_addPoint.y = 150;m_addPoint.z = 0;
					m_layer.ShowSphere(m_addPoint,false,m_switch_StartItemObj,true,180,true,true).SetActive(true);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				}else if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene && PlayerData.Instance.getSmallGuideByIndex(4)==0){
					Player.getInstance.addGuideSign(1);
					m_sid = 4;
					m_layer.ShowOnlyMessage(true,"三哥，能瞄准油桶不！可瞅准了，那家伙要是打炸了，，，就太爽了。",0);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				}else if (PlayerData.Instance.getSmallGuideByIndex(4)==1){
					IdCallBack();
				}
				break;
			}
			break;
		case 7:
			if (m_inSect)
				return;
			if (PlayerData.Instance.MapPrimary <= 4)
				return;
			// The main gun's type and id are read up front; steps 4 and 5 use them, minus one, to
			// choose the gun in the display and to look up its upgrade data.
			int _type = PlayerData.Instance.getMainGun().GunType;
			int _id = PlayerData.Instance.getMainGun().GunId;
			m_inGuide = true;
			if (PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene && PlayerData.Instance.getSmallGuideByIndex(1)==0){
				m_sid = 1;
				m_layer.ShowOnlyMessage(true,"杀的爽啊！不愧是我的三哥。",0);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if ((PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene || PlayerData.Instance.m_playerInScene == GameScene.GameIndex) && PlayerData.Instance.getSmallGuideByIndex(2)==0){
				m_sid = 2;
				m_layer.ShowOnlyMessage(true,"三哥，去升级一下武器吧，有把好枪才好干活啊。",0);
				// Step 2 can appear on the index screen before step 1 was ever shown there, so
				// step 1 is stored as well to stop it coming up later.
				PlayerData.Instance.setSmallGuideByIndex(1);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene && PlayerData.Instance.getSmallGuideByIndex(3)==0){
				m_sid = 3;
				m_addPoint.x = 80;m_addPoint.y = -80;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_switch_BackItemObj,true,0,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.GameIndex && PlayerData.Instance.getSmallGuideByIndex(4)==0){
				m_sid = 4;
				m_showGun.choseGun(_type-1,_id-1);
				m_addPoint.x = 0;m_addPoint.y = 140;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_switch_UpdateGunObj,true,180,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.UpdateGunScene && PlayerData.Instance.getSmallGuideByIndex(5)==0){
				m_sid = 5;
				// If ammo is already upgraded once, or the next ammo level costs more than the
				// player's money, only a message is shown. Otherwise the upgrade button is
				// highlighted with the sphere made invisible. For example, with ammo level 0, cost
				// 300 and money 200, the message branch runs.
				if (PlayerData.Instance.getMainGun().getAttrButeLevel(EnumUpdateAttribute.Ammo)>=1 || TSingleton<GunDataManage>.Instance.getGun(_type-1,_id-1).m_gunAttribute[(int)EnumUpdateAttribute.Ammo,PlayerData.Instance.getMainGun().getAttrButeLevel(EnumUpdateAttribute.Ammo)].getNeedMoney() > PlayerData.Instance.Money){
					m_layer.ShowOnlyMessage(true,"这在里可以提升枪的属性",0);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				}else{
					m_layer.m_sphere.GetComponent<UISprite>().alpha = 0;
					m_addPoint.x = 0;m_addPoint.y = 140;m_addPoint.z = 0;
					m_layer.ShowSphere(m_addPoint,false,m_switch_update1Obj,true,180,true,true).SetActive(true);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				}
			}else if (PlayerData.Instance.getSmallGuideByIndex(5)==1){
				// Ending is delayed by 0.4 s. The m_gunLessonEnded flag makes sure the lesson is completed
				// only once even though this branch runs every frame.
				StartCoroutine(UpdateGunIdCall());
			}
			break;
		// Lesson 8 starts with a message and then, by scene, guides back out of the upgrade and
		// index screens to the map start button. The back-button copies get setBack called on them
		// before use.
		case 8:
			if (m_inSect)
				return;
			switch(m_sid){
			case 1:
				m_inGuide = true;
				m_layer.ShowOnlyMessage(true,"前方紧急情报，敌人要处决平民，请三哥前往射杀敌人枪手。百姓的安危可就托付给三哥了！",0);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				break;
			default:
				if (PlayerData.Instance.m_playerInScene == GameScene.UpdateGunScene && PlayerData.Instance.getSmallGuideByIndex(2)==0){
					m_sid = 2;
					m_addPoint.x = 80;m_addPoint.y = -80;m_addPoint.z = 0;
					GameObject _back = m_layer.ShowSphere(m_addPoint,false,m_switch_BackItemObj,true,0,true,true);
					_back.SetActive(true);
					_back.GetComponent<BackButton>().setBack();
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				}else if (PlayerData.Instance.m_playerInScene == GameScene.GameIndex && PlayerData.Instance.getSmallGuideByIndex(3)==0){
					m_sid = 3;
					m_addPoint.x = 80;m_addPoint.y = -80;m_addPoint.z = 0;
					GameObject _back = m_layer.ShowSphere(m_addPoint,false,m_switch_BackItemObj,true,0,true,true);
					_back.SetActive(true);
					_back.GetComponent<BackButton>().setBack();
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				}else if (PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene && PlayerData.Instance.getSmallGuideByIndex(4)==0){
					m_sid = 4;
					m_addPoint.x = 0;m_addPoint.y = 150;m_addPoint.z = 0;
					m_layer.ShowSphere(m_addPoint,false,m_switch_StartItemObj,true,180,true,true).SetActive(true);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				}else if (PlayerData.Instance.getSmallGuideByIndex(4)==1){
					IdCallBack();
				}
				break;
			}	
			break;
		// Target-marker lesson in master-map games from map 8: step 2 tops the marker item up to
		// one, so the highlighted prop can be used. The lesson closes with an on-screen notice.
		case 9:
			if (m_inSect)
				return;
			if (PlayerData.Instance.MapPrimary <8)
				return;
			if (PlayerData.Instance.getStartGameType()!=MapType.MasterMap)
				return;
			if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene && PlayerData.Instance.getSmallGuideByIndex(1)==0){
				m_inGuide = true;
				m_sid = 1;
				m_layer.ShowOnlyMessage(true,"开启道具敌人标记。三哥，试试这个，可以标记敌人的位置。",0);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene && PlayerData.Instance.getSmallGuideByIndex(2)==0){
				m_sid = 2;
				if (PlayerData.Instance.getTargetFind()<1){
					PlayerData.Instance.setTargetFind(1.ToString());
				}
				m_addPoint.x = 0;m_addPoint.y = 150;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_scene_prop4ItemObj,true,180,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.getSmallGuideByIndex(2)==1){
				UIInputControl.getInstance.ShowMessage("三哥，已开启敌人标记。请注意屏幕红色气球标记。",1);
				IdCallBack();
			}
			break;
		// Money-mission lesson for maps 10 and up, shown only on the index or map screens. Steps 1
		// and 2 are messages in sequence; later steps depend on scene and stored flags.
		case 10:
			if (m_inSect)
				return;
			if (PlayerData.Instance.MapPrimary <10)
				return;
			if (PlayerData.Instance.m_playerInScene == GameScene.GameIndex || PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene){
				m_inGuide = true;
				switch(m_sid){
				case 1:
					m_layer.ShowOnlyMessage(true,"三哥你太牛了。去赏银行动多挣些银元，有钱好办事。",0);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
					break;
				case 2:
					m_layer.ShowOnlyMessage(true,"赏银行动—推荐使用冲锋枪。射杀敌人可赢取大量银元，爆头还有额外奖励奥。",0);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
					break;
				default:
					if (PlayerData.Instance.m_playerInScene == GameScene.GameIndex && PlayerData.Instance.getSmallGuideByIndex(3)==0){
						m_sid = 3;
						m_addPoint.x = 80;m_addPoint.y = -80;m_addPoint.z = 0;
						m_layer.ShowSphere(m_addPoint,false,m_switch_BackItemObj,true,0,true,true).SetActive(true);
						m_hasShow = true;
						m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
					}else if (PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene && PlayerData.Instance.getSmallGuideByIndex(4)==0){
						m_sid = 4;
						// This money-task highlight passes two more flags to ShowSphere than the
						// default calls, and uses an offset 180 below the item.
						m_addPoint.x = 0;m_addPoint.y = -180;m_addPoint.z = 0;
						m_layer.ShowSphere(m_addPoint,false,m_switch_MoneyTaskItemObj,true,0,true,true,true,false).SetActive(true);
						m_hasShow = true;
						m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
					}else if (PlayerData.Instance.getSmallGuideByIndex(4)==1 && PlayerData.Instance.getSmallGuideByIndex(5)==0){
						m_sid = 5;
						m_addPoint.x = 0;m_addPoint.y = 150;m_addPoint.z = 0;
						m_layer.ShowSphere(m_addPoint,false,m_switch_StartItemObj,true,180,true,true).SetActive(true);
						m_hasShow = true;
						m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
					}else if (PlayerData.Instance.getSmallGuideByIndex(5)==1){
						IdCallBack();
					}
					break;
				}
			}
			break;
		case 11:
			if (m_inSect)
				return;
			if (PlayerData.Instance.getStartGameType()!=MapType.MasterMap)
				return;
			// On map 10 the lesson does not advance. Each call while in game moves the counter 0
			// to 1 to 2, and the third call sets it to -1 and shows the grenade hint once. After
			// that the case only returns.
			if (PlayerData.Instance.MapPrimary == 10){
				if (!m_inGame)
					return;
				if (m_isMessageShow_10<2 && m_isMessageShow_10!=-1){
					m_isMessageShow_10++;
				}else if (m_isMessageShow_10!=-1){
					m_isMessageShow_10 = -1;
					UIInputControl.getInstance.ShowMessage("三哥，看见那家伙腰间的手雷了吗！你可给我射中了！",1);
				}
				return;
			}
			if (PlayerData.Instance.MapPrimary <11)
				return;
			if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene && PlayerData.Instance.getSmallGuideByIndex(1)==0){
				m_sid = 1;
				m_inGuide = true;
				m_layer.ShowOnlyMessage(true,"开启道具穿甲子弹。三哥，这个穿甲子弹可以轻易打穿敌人的护甲。可精贵着呢，可不能任性用奥！",0);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene && PlayerData.Instance.getSmallGuideByIndex(2)==0){
				m_sid = 2;
				// Each prop step grants one of the prop when the count is below one, so the
				// highlighted button can be pressed.
				if (PlayerData.Instance.getSpecilalBullet()<1){
					PlayerData.Instance.setSpecilalBullet(1.ToString());
				}
				m_addPoint.x = 0;m_addPoint.y = 150;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_scene_prop2ItemObj,true,180,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene && PlayerData.Instance.getSmallGuideByIndex(3)==0){
				m_sid = 3;
				m_layer.ShowOnlyMessage(true,"开启道具时间凝聚。三哥，再试试这个，时间凝聚可以让时间变慢。",0);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene && PlayerData.Instance.getSmallGuideByIndex(4)==0){
				m_sid = 4;
				if (PlayerData.Instance.getSlowTime()<1){
					PlayerData.Instance.setSlowTime(1.ToString());
				}
				m_addPoint.x = 0;m_addPoint.y = 150;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_scene_prop3ItemObj,true,180,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				// The time-slow step also sets _isUsePiercingFree on the Player.
				Player.getInstance._isUsePiercingFree = true;
			}else if (PlayerData.Instance.getSmallGuideByIndex(4)==1){
				UIInputControl.getInstance.ShowMessage("三哥，已开启时间凝聚+穿甲弹模式。",1);
				IdCallBack();
			}
			break;
		// Kill-mission lesson from map 12: it leads from the index screen through the map and
		// kill-task screens into the shooting scene, one persisted step per scene.
		case 12:
			if (m_inSect)
				return;
			if (PlayerData.Instance.MapPrimary <12)
				return;
			if (PlayerData.Instance.m_playerInScene == GameScene.GameIndex && PlayerData.Instance.getSmallGuideByIndex(1)==0){
				m_inGuide = true;
				m_sid = 1;
				m_addPoint.x = 80;m_addPoint.y = -80;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_switch_BackItemObj,true,0,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene && PlayerData.Instance.getSmallGuideByIndex(2)==0){
				m_sid = 2;
				m_layer.ShowOnlyMessage(true,"恭喜三哥，开启杀戮行动，三哥，这个的用重机枪扫射。鬼子也有被屠杀的时候。",0);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene && PlayerData.Instance.getSmallGuideByIndex(3)==0){
				m_sid = 3;
				m_layer.ShowOnlyMessage(true,"三哥，不要手软奥。杀的多，还有更多奖励。三哥，射击吧！哈哈，，爽，，，，，",0);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.ChoseMapScene && PlayerData.Instance.getSmallGuideByIndex(4)==0){
				m_sid = 4;
				m_addPoint.x = 0;m_addPoint.y = 120;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_switch_KillTaskItemObj,true,180,true,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.KillTaskScene && PlayerData.Instance.getSmallGuideByIndex(5)==0){
				m_sid = 5;
				m_addPoint.x = 0;m_addPoint.y = 150;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_switch_StartItemObj,true,180,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene && PlayerData.Instance.getSmallGuideByIndex(6)==0){
				m_sid = 6;
				m_layer.ShowOnlyMessage(true,"三哥，我给借了重机枪，这家伙，那火力，，，那个大啊，，你可悠着点。",0);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.getSmallGuideByIndex(6)==1){
				IdCallBack();
			}
			break;
		// Medic hint: the message shows in the shooting scene, and step 2 closes the lesson the
		// next time the shooting scene is active.
		case 13:
			if (m_inSect)
				return;
			if (PlayerData.Instance.MapPrimary <13)
				return;
			if (PlayerData.Instance.getStartGameType()!=MapType.MasterMap)
				return;
			switch(m_sid){
			case 1:
				if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene){	
					m_layer.ShowOnlyMessage(true,"三哥，医疗兵通常都是隐蔽的，需要一枪射杀一个敌人，才可以引诱出医疗兵，趁机将其射杀。 ",0);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
					m_inGuide = true;
				}
				break;
			case 2:
				if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene){
					IdCallBack();
				}
				break;
			}
			break;
		// Lesson 14 has no content and is marked complete straight away, but not while the
		// secret-mission lesson runs.
		case 14:
			if (m_inSect)
				return;
			m_id = 14;
			IdCallBack();
			break;
		// The bomb count is topped up to one before the map-type check, so it is granted even
		// outside master-map games from map 14 on.
		case 15:
			if (m_inSect)
				return;
			if (PlayerData.Instance.MapPrimary <14)
				return;
			if (PlayerData.Instance.getBombNum()<1){
				PlayerData.Instance.setBombNum(1.ToString());
			}
			if (PlayerData.Instance.getStartGameType()!=MapType.MasterMap)
				return;
			if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene && PlayerData.Instance.getSmallGuideByIndex(1)==0){
				m_inGuide = true;
				m_sid = 1;
				m_layer.ShowOnlyMessage(true,"开启道具火炮支援。上级特批给你申请了火炮支援，可以把鬼子炸上天了。爽一把吧！",0);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene && PlayerData.Instance.getSmallGuideByIndex(2)==0){
				m_sid = 2;
					
				m_addPoint.x = 0;m_addPoint.y = 150;m_addPoint.z = 0;
				m_layer.ShowSphere(m_addPoint,false,m_scene_prop1ItemObj,true,180,true,true).SetActive(true);
				m_hasShow = true;
				m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
			}else if (PlayerData.Instance.getSmallGuideByIndex(2)==1){
				UIInputControl.getInstance.ShowMessage("三哥，已呼叫火炮支援，预计3秒炮弹到达。",1);
				IdCallBack();
			}
			break;
		// Radio-station lesson from map 22: step 1 calls addGuideSign(2) and shows the hint, and
		// step 2 marks the tagged tech box and closes the lesson.
		case 16:
			if (m_inSect)
				return;
			if (PlayerData.Instance.MapPrimary <22)
				return;
			if (PlayerData.Instance.getStartGameType()!=MapType.MasterMap)
				return;
			switch(m_sid){
			case 1:
				if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene){	
					Player.getInstance.addGuideSign(2);
					m_inGuide = true;
					m_layer.ShowOnlyMessage(true,"三哥，看见那个电台了吗，射击破坏电台，就可以引诱出敌人的工程兵并趁机射杀。",0);
					m_hasShow = true;
					m_layer.m_endCallBack = new GuideMaskLayer.endFunction(smallIdCallBack);
				}
				break;
			case 2:
				GameObject techBox = GameObject.FindGameObjectWithTag("techbox");
				if (techBox!= null && PlayerData.Instance.m_playerInScene == GameScene.GameShootScene){
					// The arrow is spawned 2 units above the tech box. Its show lists get a single
					// entry, 0 for the show time and 8 for the last time. If no object is tagged
					// "techbox", no arrow appears, but the lesson still closes.
					GameObject _arrow = Instantiate(m_ArrowPointObj,techBox.transform.position+Vector3.up*2,techBox.transform.rotation) as GameObject;
					ArrowPoint _ap = _arrow.GetComponent<ArrowPoint>();
					if (_ap != null){
						_ap.m_ShowTime = new float[1];
						_ap.m_ShowTimeLast = new float[1];
						_ap.m_ShowTime[0] = 0;
						_ap.m_ShowTimeLast[0] = 8;
					}
				}
				if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene){	
					IdCallBack();
				}
				break;
			}
			break;
		// Lesson 17 has nothing here; on the daily map it is handled by guideNewGun from Update.
		case 17:
			break;
		}
	}

	/// <summary>
	/// Called with the aim slider's text while the aim-control step is active. The first parsed
	/// value becomes the baseline. A later value that differs from it by 1.5 or more starts
	/// MoveCall; for example, a baseline of 4 with a reading of 5.5 starts it. Non-numeric text
	/// makes float.Parse throw.
	/// </summary>
	public void setInfo(string txt){
		if (m_inAimControl && m_cloneObj != null){
			// The label is looked up once inside the clone and cached; the cache is not cleared
			// when the clone changes.
			if (m_aimLabel == null){
				m_aimLabel = m_cloneObj.GetComponentInChildren<UILabel>();
			}
			if (m_aimLabel != null){
				m_aimLabel.text = txt+"x";
				if (m_oldaimValue == -1)
					m_oldaimValue = float.Parse(txt);
				else if (Mathf.Abs(m_oldaimValue - float.Parse(txt))>=1.5f)
					StartCoroutine(MoveCall());
			}
		}
	}
	private bool m_aimStepEnded = false;
	/// <summary>
	/// m_aimStepEnded allows this to close the layer only once, even though each further slider change
	/// starts another coroutine.
	/// </summary>
	IEnumerator MoveCall () {
		// The one-second wait lets the player see the new zoom before the layer closes.
		yield return new WaitForSeconds(1f);
		
		if(!m_aimStepEnded)
		{
			m_aimStepEnded = true;
			m_layer.exit();
		}
	}
	private bool m_gunLessonEnded = false;
	/// <summary>
	/// Waits 0.4 s, then restores the sphere alpha that step 5 may have set to 0, and only then
	/// stores the lesson.
	/// </summary>
	IEnumerator UpdateGunIdCall () {
		yield return new WaitForSeconds(0.4f);
		
		if(!m_gunLessonEnded)
		{
			m_gunLessonEnded = true;
			m_layer.m_sphere.GetComponent<UISprite>().alpha = 0.51f;
			IdCallBack();
		}
	}

	/// <summary>
	/// End callback of the GuideGetGun panel: the mask layer is closed first and the step is then
	/// advanced.
	/// </summary>
	public void GetGunCallBack(){
		m_layer.exit();
		smallIdCallBack();
	}
	/// <summary>
	/// Passes the tap on to the input control and advances the current step.
	/// </summary>
	public void ShowMoneyTech(){
		m_inputControl.UICallBack();
		smallIdCallBack();
	} 
	/// <summary>
	/// End callback for single steps: stores m_sid as done, moves to the next step and clears the
	/// per-prompt flags. Update can then pick the next prompt on the following frame. Clearing
	/// t_islockBoss lets guideBoss run again for its next step.
	/// </summary>
	public void smallIdCallBack(){
		addSmallId();
		m_hasShow = false;
		m_inAimControl = false;
		m_shoot = false;
		t_islockBoss = false;
	}
	/// <summary>
	/// Ends a lesson: it leaves the secret-mission mode, stores the lesson and reloads m_id and
	/// m_sid from PlayerData. The next lesson is whatever PlayerData reports, not m_id plus one.
	/// </summary>
	public void IdCallBack(){
		if (m_inSect){
			m_inSect = false;
		}
		addId();
		m_hasShow = false;
		m_inAimControl = false;
		m_shoot = false;
	}
	void addSmallId(){
		// The step index is stored before it is incremented, so the stored value is the step that
		// just finished.
		PlayerData.Instance.setSmallGuideByIndex(m_sid);
		m_sid ++;
	}
	void addId(){
		PlayerData.Instance.setGuideByIndex(m_id);
		m_inGuide = false;
		// After storing, both ids come from PlayerData, which also replaces any m_id set by hand
		// by guideBoss or guideNewGun.
		m_id = PlayerData.Instance.getGuideId();
		m_sid = PlayerData.Instance.getSmallGuideId();
	}
	void subId(int id){
		// Hands the lesson index to PlayerData.castGuidByIndex, then reloads both ids so the local
		// state follows PlayerData.
		PlayerData.Instance.castGuidByIndex(id);
		m_id = PlayerData.Instance.getGuideId();
		m_sid = PlayerData.Instance.getSmallGuideId();
	}
}
