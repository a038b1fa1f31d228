// Stands in for the Unity engine (headless): WWW (Unity 4) — a local path or file:// URL is read at
// once (isDone true; text as UTF-8, bytes, a blank texture); a missing file or a network URL gives
// an error message (no network here).
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		readonly string m_url;
		readonly byte[] m_bytes;
		readonly string m_error;
		Texture2D m_texture;

		public WWW(string url)
		{
			m_url = url;
			string path = LocalPath(url);
			if (path == null)
			{
				m_error = "Could not resolve host: " + url;
				m_bytes = new byte[0];
				return;
			}
			try
			{
				m_bytes = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				m_bytes = new byte[0];
				m_error = e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + path : e.Message;
			}
		}

		public WWW(string url, byte[] postData) : this(url) { }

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

		public string url { get { return m_url; } }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public float uploadProgress { get { return 1f; } }
		public string error { get { return m_error; } }
		public byte[] bytes { get { return m_bytes; } }
		public int size { get { return m_bytes.Length; } }
		public string text { get { return Encoding.UTF8.GetString(m_bytes); } }

		public Texture2D texture
		{
			get
			{
				if (m_texture == null)
				{
					m_texture = new Texture2D(2, 2);
					m_texture.LoadImage(m_bytes);
					m_texture.name = Path.GetFileNameWithoutExtension(m_url ?? "");
				}
				return m_texture;
			}
		}

		public Texture2D textureNonReadable { get { return texture; } }

		public AudioClip audioClip { get { return GetAudioClip(false); } }
		public AudioClip GetAudioClip(bool threeD) { return GetAudioClip(threeD, false); }
		public AudioClip GetAudioClip(bool threeD, bool stream)
		{
			AudioClip c = AudioClip.Create(Path.GetFileNameWithoutExtension(m_url ?? ""), 0, 1, 44100, threeD, stream);
			return c;
		}

		public void LoadImageIntoTexture(Texture2D tex) { if (tex != null) tex.LoadImage(m_bytes); }

		public void Dispose() { }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s ?? ""); }
	}
}
