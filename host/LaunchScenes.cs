// The launch scene (root GameStart, with the intro CG prefab) and LoadingScene, as their scene
// files would hold them: objects, the references the scripts hold, blank placeholders for art.
using UnityEngine;

namespace GameHost
{
	public static class LaunchScenes
	{
		public static void BuildLaunch()
		{
			Transform root = SceneKit.Obj("UI Root", null, typeof(UIPanel)).transform;
			GameStart start = SceneKit.Child<GameStart>("GameStart", root);
			start.m_logoObj = SceneKit.Obj("Logo", root, typeof(UIPanel), typeof(UITexture));
			start.m_StartPanel = SceneKit.Obj("StartPanel", root, typeof(UIPanel), typeof(UITexture));
			start.m_FireObj = SceneKit.Obj("Fire", root, typeof(UITexture));
			start.m_StartBtnObj = SceneKit.Obj("StartButton", root, typeof(UIButton), typeof(UITexture));
			start.m_StartWriteObj = SceneKit.Obj("StartText", root, typeof(UITexture));
			start.m_source_vs = SceneKit.Child<AudioSource>("SourceVs", root);
			start.m_source_horns = SceneKit.Child<AudioSource>("SourceHorns", root);
			start.m_CGPamel = BuildCG();
			// The one-tap switch of music and sound, a button on the start panel.
			GameObject setting = MenuScene.ArtButton("Setting", start.m_StartPanel.transform);
			SceneKit.OnClick(setting, setting.AddComponent<Setting>().setMusic);
			SceneKit.Fill(start);
			start.m_StartBtnObj.SetActive(false);
			start.m_StartWriteObj.SetActive(false);
		}

		// The intro: CGManage and its images, each driven by CGFImageAinm but the last.
		private static GameObject BuildCG()
		{
			GameObject cg = SceneKit.Prefab("CGPanel", typeof(UIPanel), typeof(CGManage));
			CGManage m = cg.GetComponent<CGManage>();
			Transform t = cg.transform;
			m.m_begin = SceneKit.Obj("Begin", t, typeof(UITexture), typeof(CGFImageAinm));
			m.m_images = new GameObject[7];
			for (int i = 0; i < 7; i++)
			{
				m.m_images[i] = i < 6 ? SceneKit.Obj("Image" + (i + 1), t, typeof(UITexture), typeof(CGFImageAinm)) : SceneKit.Obj("Image7", t, typeof(UITexture));
				m.m_images[i].SetActive(i == 0);
			}
			m.m_end = SceneKit.Obj("End", t, typeof(UITexture));
			m.m_end.GetComponent<UITexture>().alpha = 0f;
			m.m_end.SetActive(false);
			m.m_toOld = SceneKit.Obj("ToOld", t, typeof(UITexture));
			m.m_toOld.GetComponent<UITexture>().alpha = 0f;
			m.m_ziBg = SceneKit.Obj("ZiBg", t, typeof(UITexture));
			m.m_kuang = SceneKit.Obj("Kuang", t, typeof(UITexture));
			m.m_heidi = SceneKit.Obj("Heidi", t, typeof(UITexture));
			m.m_zi = SceneKit.Obj("Zi", t, typeof(UILabel), typeof(TypewriterEffect)).GetComponent<UILabel>();
			m.m_audio = SceneKit.Child<AudioSource>("Audio", t);
			return cg;
		}

		public static void BuildLoading()
		{
			SceneKit.Obj("LoadingScene", null, typeof(UIPanel), typeof(LoadingScene));
		}
	}
}
