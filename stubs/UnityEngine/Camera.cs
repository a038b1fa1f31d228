// Stands in for the Unity engine (headless): Camera (main = the enabled camera tagged MainCamera;
// real perspective/orthographic screen, viewport and world conversions from the camera's pose,
// field of view and aspect) and Screen (fixed 1280x720). Nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	[Flags]
	public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

	public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2 }

	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
	}

	public sealed class Screen
	{
		static int s_width = 1280;
		static int s_height = 720;

		public static int width { get { return s_width; } }
		public static int height { get { return s_height; } }
		public static float dpi { get { return 160f; } }
		public static Resolution currentResolution { get { Resolution r = new Resolution(); r.width = s_width; r.height = s_height; r.refreshRate = 60; return r; } }
		public static Resolution[] resolutions { get { return new Resolution[] { currentResolution }; } }
		public static bool fullScreen { get; set; } = true;
		public static bool showCursor { get; set; } = true;
		public static bool lockCursor { get; set; }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static void SetResolution(int width, int height, bool fullscreen) { s_width = width; s_height = height; fullScreen = fullscreen; }
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
	}

	public sealed class Camera : Behaviour
	{
		float m_aspect = -1f;

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public int cullingMask { get; set; } = -1;
		public int eventMask { get; set; } = -1;
		public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0.02f);
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture { get; set; }
		public DepthTextureMode depthTextureMode { get; set; }
		public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
		public bool hdr { get; set; }
		public bool useOcclusionCulling { get; set; } = true;
		public float[] layerCullDistances { get; set; } = new float[32];
		public bool layerCullSpherical { get; set; }

		public float aspect
		{
			get { return m_aspect > 0f ? m_aspect : (float)pixelWidth / Math.Max(1, pixelHeight); }
			set { m_aspect = value; }
		}
		public void ResetAspect() { m_aspect = -1f; }

		public Rect pixelRect
		{
			get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public int pixelWidth { get { return (int)Math.Round(rect.width * Screen.width); } }
		public int pixelHeight { get { return (int)Math.Round(rect.height * Screen.height); } }

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Cameras)
				{
					if (c.m_destroyed || !c.m_enabled) continue;
					GameObject g = c.m_gameObject;
					if (g.m_tag == "MainCamera" && g.activeInHierarchy && !g.IsPrefabObject) return c;
				}
				return null;
			}
		}

		public static Camera current { get { return null; } }

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> r = new List<Camera>();
				foreach (Camera c in Engine.Cameras)
					if (!c.m_destroyed && c.m_enabled && c.m_gameObject.activeInHierarchy && !c.m_gameObject.IsPrefabObject) r.Add(c);
				return r.ToArray();
			}
		}
		public static int allCamerasCount { get { return allCameras.Length; } }

		public void Render() { }
		public void ResetWorldToCameraMatrix() { }
		public void ResetProjectionMatrix() { }

		// Camera space: x right, y up, z forward (the transform's pose without its scale).
		Vector3 ToCamera(Vector3 world)
		{
			Transform t = transform;
			return Quaternion.Inverse(t.rotation) * (world - t.position);
		}

		Vector3 FromCamera(Vector3 local)
		{
			Transform t = transform;
			return t.position + t.rotation * local;
		}

		float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 l = ToCamera(position);
			if (orthographic)
			{
				float h = orthographicSize, w = h * aspect;
				return new Vector3(l.x / w * 0.5f + 0.5f, l.y / h * 0.5f + 0.5f, l.z);
			}
			float th = TanHalf;
			float z = l.z == 0f ? 1e-6f : l.z;
			return new Vector3(l.x / (z * th * aspect) * 0.5f + 0.5f, l.y / (z * th) * 0.5f + 0.5f, l.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float x = position.x * 2f - 1f, y = position.y * 2f - 1f, z = position.z;
			if (orthographic)
			{
				float h = orthographicSize, w = h * aspect;
				return FromCamera(new Vector3(x * w, y * h, z));
			}
			float th = TanHalf;
			return FromCamera(new Vector3(x * th * aspect * z, y * th * z, z));
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }

		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

		// From the near plane through the point, direction normalized.
		public Ray ViewportPointToRay(Vector3 position)
		{
			float x = position.x * 2f - 1f, y = position.y * 2f - 1f;
			Transform t = transform;
			if (orthographic)
			{
				float h = orthographicSize, w = h * aspect;
				Vector3 o = FromCamera(new Vector3(x * w, y * h, nearClipPlane));
				return new Ray(o, t.rotation * Vector3.forward);
			}
			float th = TanHalf;
			Vector3 local = new Vector3(x * th * aspect, y * th, 1f);
			Vector3 origin = FromCamera(local * nearClipPlane);
			return new Ray(origin, t.rotation * local);
		}

		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }

		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				Transform t = transform;
				Matrix4x4 flip = Matrix4x4.Scale(new Vector3(1f, 1f, -1f));
				return flip * Matrix4x4.TRS(t.position, t.rotation, Vector3.one).inverse;
			}
		}

		public Matrix4x4 cameraToWorldMatrix { get { return worldToCameraMatrix.inverse; } }

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (orthographic)
					return Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
				return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
			}
			set { }
		}
	}
}
