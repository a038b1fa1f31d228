// The level's part of the tutorial, in every level scene: GuideManage with the level's controls its
// lessons point at (the aim button, the lens slider, the trigger, the five props, the kill-type
// marker the swipe hint stands by) and the arrow it puts over the radio box; its mask layer (the
// menu's, with the HUD for the swipe lesson and the gun for the aim lesson); the hints shown by
// progress (GuideMouseLookActive's swipe hand, GuideTargetActive's four hands) and the props kept
// hidden until the lesson that brings them (Guide*Active on the prop buttons). The menu's parts of
// GuideManage stay empty here.
using UnityEngine;

namespace GameHost
{
	public static class LevelGuide
	{
		internal static void Add(LevelParts p, UIInputControl ui)
		{
			Transform root = p.UIRoot;
			Transform hud = p.GamePanel;
			Player player = p.Player;

			GameObject obj = SceneKit.Obj("GuideManage", root, typeof(GuideManage));
			GuideManage guide = obj.GetComponent<GuideManage>();
			guide.m_root = hud.gameObject;
			guide.m_gun = p.Gun;
			guide.m_layer = MenuGuide.Layer(root);
			guide.m_layer.m_inputControl = ui;
			guide.m_layer.m_gun = p.Gun;
			guide.m_scene_aimOpenItemObj = hud.Find("AimButton").gameObject;
			guide.m_scene_aimControlObj = ui.m_AimSlider.gameObject;
			guide.m_scene_shootItemObj = hud.Find("ShootButton").gameObject;
			guide.m_scene_snooperItemObj = player.m_Prop_Snooper_Obj;
			guide.m_scene_prop1ItemObj = player.m_Prop_FireInHome_Obj;
			guide.m_scene_prop2ItemObj = player.m_Prop_Piercing_Obj;
			guide.m_scene_prop3ItemObj = player.m_Prop_Slow_Obj;
			guide.m_scene_prop4ItemObj = player.m_Prop_Spotter_Obj;
			guide.m_scene_KillTypeTransform = ui.m_GameKillTypeShow.transform;
			// The lens slider's copy is put here, over the mask.
			guide.m_aimControlPObj = SceneKit.Obj("m_aimControlPObj", root);
			guide.m_ArrowPointObj = ArrowPrefab();
			ui.m_guideManage = guide;

			// The hand showing the first missions' players how to look around.
			GameObject mouseLook = MenuGuide.Hand("MouseLook", hud);
			mouseLook.AddComponent<GuideMouseLookActive>();
			guide.m_scene_MouseLookObj = mouseLook;

			// 0 the painkiller, 1 the lens upgrade, 2 dragging the gun, 3 changing guns.
			string[] hints = { "HintPainkiller", "HintScope", "HintDragGun", "HintChangeGun" };
			for (int i = 0; i < hints.Length; i++)
			{
				GameObject hint = MenuGuide.Hand(hints[i], i == 3 ? hud.Find("ChangeButton") : hud);
				hint.AddComponent<GuideTargetActive>().m_id = i;
			}

			player.m_Prop_Piercing_Obj.AddComponent<GuideBulltActive>();
			player.m_Prop_Slow_Obj.AddComponent<GuideTimeActive>();
			player.m_Prop_Spotter_Obj.AddComponent<GuideTargetFindActive>();
			player.m_Prop_FireInHome_Obj.AddComponent<GuidePaoActive>();
			player.m_Prop_Snooper_Obj.AddComponent<GuideSnooperActive>();
		}

		// The arrow lesson 16 puts over the radio box.
		private static GameObject ArrowPrefab()
		{
			GameObject arrow = SceneKit.Prefab("ArrowPoint", typeof(ArrowPoint));
			GameObject shape = EngineLoop.NewPrefabChild(arrow, "Arrow", typeof(MeshRenderer), typeof(UITexture));
			shape.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("ArrowPoint");
			return arrow;
		}
	}
}
