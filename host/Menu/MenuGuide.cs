// SwitchUIScene, the tutorial: GuideManage (lessons and steps), its mask layer (dialogue, dimmed
// screen with a hole, pointing hand; a touch closes a dialogue, a tap on the highlighted copy of a
// button closes a highlight), the first gun's reveal (GuideGetGun) and the hand near the start
// button. The level's controls the tutorial also points at belong to the level scenes: empty here
// (host/Level/LevelGuide.cs builds the level's tutorial with the same mask layer and hands).
using UnityEngine;

namespace GameHost
{
	public static class MenuGuide
	{
		internal static void Build(MenuParts m)
		{
			GameObject obj = SceneKit.Obj("m_guideManage", m.Root, typeof(GuideManage));
			GuideManage guide = obj.GetComponent<GuideManage>();
			guide.m_root = m.Root.gameObject;
			guide.m_showGun = m.ShowGun;
			guide.m_inputControl = m.Control;
			guide.m_layer = Layer(m.Root);
			guide.m_getGun = GetGun(m);
			guide.m_StartItemShou = SceneKit.Hidden(Hand("m_StartItemShou", m.StartPanel));
			guide.m_switch_BackItemObj = m.BackButton;
			guide.m_switch_WriteObj = m.MainJobDes;
			guide.m_switch_StartItemObj = m.StartButton;
			guide.m_switch_UpdateGunObj = m.UpdateGunButton;
			guide.m_switch_update1Obj = m.UpdateAttrButton;
			guide.m_switch_DayTaskItemObj = m.DailyTab;
			guide.m_switch_KillTaskItemObj = m.KillTab;
			guide.m_switch_MoneyTaskItemObj = m.MoneyTab;
			guide.m_switch_SecreTaskItemObj = m.SnipTab;
			m.Control.m_guideManage = guide;
			m.TuiJian.m_guide = guide;

			// The hand that bounces near the start button in the first missions.
			GameObject click = Hand("GuideClickStart", m.StartPanel);
			click.AddComponent<GuideClickStart>().m_guide = guide.m_layer.gameObject;
		}

		// The mask layer, hidden until a lesson shows something (the level has one too). Its
		// collider (what catches the touches meant for the controls under the mask) is kept out of
		// the world's rays: here the UI stands where the world does.
		internal static GuideMaskLayer Layer(Transform root)
		{
			GameObject obj = SceneKit.Hidden(SceneKit.Obj("m_layer", root, typeof(UIPanel), typeof(BoxCollider), typeof(GuideMaskLayer)));
			obj.layer = IgnoreRaycast;
			GuideMaskLayer layer = obj.GetComponent<GuideMaskLayer>();
			Transform t = obj.transform;
			layer.m_bg = SceneKit.Obj("m_bg", t, typeof(UITexture));
			layer.m_sphere = SceneKit.Hidden(SceneKit.Obj("m_sphere", t, typeof(UISprite), typeof(GuideSprite)));
			GuideSprite hole = layer.m_sphere.GetComponent<GuideSprite>();
			hole.m_left_up = SceneKit.Child<UISprite>("m_left_up", hole.transform);
			hole.m_left_down = SceneKit.Child<UISprite>("m_left_down", hole.transform);
			hole.m_right_up = SceneKit.Child<UISprite>("m_right_up", hole.transform);
			hole.m_right_down = SceneKit.Child<UISprite>("m_right_down", hole.transform);
			layer.m_cloneParentsObj = SceneKit.Obj("m_cloneParentsObj", t);
			layer.m_guideMessage = SceneKit.Hidden(SceneKit.Obj("m_guideMessage", t, typeof(UITexture)));
			layer.m_showInfo = SceneKit.Child<UILabel>("m_showInfo", layer.m_guideMessage.transform);
			layer.m_shou = SceneKit.Hidden(Hand("m_shou", t));
			layer.m_guideImage = SceneKit.Hidden(SceneKit.Art("m_guideImage", t, "guide_image").gameObject);
			layer.m_guideImageBg = SceneKit.Hidden(SceneKit.Obj("m_guideImageBg", t, typeof(UITexture)));
			layer.m_guideLR = SceneKit.Hidden(SceneKit.Art("m_guideLR", t, "guide_lr").gameObject);
			layer.m_aimZi = SceneKit.Hidden(SceneKit.Obj("m_aimZi", t, typeof(UILabel)));
			layer.m_xia = SceneKit.Hidden(SceneKit.Art("m_xia", t, "guide_xia").gameObject);
			return layer;
		}

		// Lesson 1's gift: the first sniper on the showroom camera.
		private static GuideGetGun GetGun(MenuParts m)
		{
			GameObject obj = SceneKit.Hidden(SceneKit.Obj("m_getGun", m.Root, typeof(UIPanel), typeof(GuideGetGun)));
			GuideGetGun get = obj.GetComponent<GuideGetGun>();
			get.m_falseCamera = m.MainCamera;
			get.m_trueCamera = m.GunCamera;
			get.m_control = m.ShowGun;
			get.m_gunShow = m.GunShow;
			MenuScene.Button("back", obj.transform, get.back);
			return get;
		}

		// Unity's "Ignore Raycast" layer.
		internal const int IgnoreRaycast = 2;

		// A pointing hand (its picture named "shou", so show tells when it is up).
		internal static GameObject Hand(string name, Transform parent)
		{
			GameObject go = SceneKit.Obj(name, parent, typeof(UITexture), typeof(GuideShouAnim));
			go.GetComponent<UITexture>().mainTexture = (Texture)Resources.Load("shou", typeof(Texture));
			return go;
		}
	}
}
