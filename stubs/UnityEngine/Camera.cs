// Stands in for the Unity engine (headless): Camera (real perspective/orthographic screen, viewport
// and world conversions from the camera's pose, field of view and aspect) and Screen (fixed
// 1280x720). Nothing is rendered.
using System;

namespace UnityEngine
{
	public sealed class Screen
	{
		/// <summary>
		/// Nothing here ever changes these values, so pixelRect, pixelWidth and the default aspect
		/// are always measured against 1280x720, unlike Unity, where Screen follows the real window
		/// or display size.
		/// </summary>
		static int s_width = 1280;
		static int s_height = 720;

		public static int width { get { return s_width; } }
		public static int height { get { return s_height; } }
	}

	public sealed class Camera : Behaviour
	{
		float m_aspect = -1f;

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float depth { get; set; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		public float aspect
		{
			get { return m_aspect > 0f ? m_aspect : (float)pixelWidth / Math.Max(1, pixelHeight); }
			set { m_aspect = value; }
		}

		public Rect pixelRect
		{
			get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public int pixelWidth { get { return (int)Math.Round(rect.width * Screen.width); } }
		public int pixelHeight { get { return (int)Math.Round(rect.height * Screen.height); } }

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
	}
}
