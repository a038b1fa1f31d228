// Stands in for the Unity engine (headless): WWW (Unity 4) — a local path or file:// URL is read at
// once (isDone true; text as UTF-8, a blank texture); a missing file or a network URL gives no data
// (no network here).
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class WWW
	{
		readonly string m_url;
		readonly byte[] m_bytes;
		Texture2D m_texture;

		public WWW(string url)
		{
			m_url = url;
			string path = LocalPath(url);
			if (path == null)
			{
				m_bytes = new byte[0];
				return;
			}
			try
			{
				m_bytes = File.ReadAllBytes(path);
			}
			catch (Exception)
			{
				m_bytes = new byte[0];
			}
		}

		static string LocalPath(string url)
		{
			if (string.IsNullOrEmpty(url)) return null;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string p = url.Substring("file://".Length);
				return Uri.UnescapeDataString(p);
			}
			if (url.Contains("://")) return null;
			return url;
		}

		public bool isDone { get { return true; } }
		public string text { get { return Encoding.UTF8.GetString(m_bytes); } }

		public Texture2D texture
		{
			get
			{
				if (m_texture == null)
				{
					m_texture = new Texture2D();
					m_texture.name = Path.GetFileNameWithoutExtension(m_url ?? "");
				}
				return m_texture;
			}
		}
	}
}
