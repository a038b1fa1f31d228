// Stands in for the Unity engine (headless): small plain pieces — SystemInfo (a stable device id),
// Handheld, TextAsset, Font, Sprite, Cursor, TouchScreenKeyboard, and the Android bridge classes,
// whose constructors and calls throw as they do when not running on Android.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
	public enum TextAlignment { Left = 0, Center = 1, Right = 2 }
	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

	public sealed class SystemInfo
	{
		static string s_id;

		// Stable for this machine and user (a hash of their names), like a device's id.
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_id == null)
				{
					byte[] h = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
					StringBuilder sb = new StringBuilder();
					foreach (byte b in h) sb.Append(b.ToString("x2"));
					s_id = sb.ToString();
				}
				return s_id;
			}
		}

		public static string deviceModel { get { return "Headless"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static string processorType { get { return "x86_64"; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return 2048; } }
		public static int graphicsMemorySize { get { return 256; } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVendor { get { return ""; } }
		public static string graphicsDeviceVersion { get { return ""; } }
		public static int graphicsShaderLevel { get { return 30; } }
		public static bool graphicsMultiThreaded { get { return false; } }
		public static bool supportsShadows { get { return true; } }
		public static bool supportsRenderTextures { get { return true; } }
		public static bool supportsImageEffects { get { return true; } }
		public static bool supportsVibration { get { return false; } }
		public static bool supportsAccelerometer { get { return false; } }
		public static bool supportsGyroscope { get { return false; } }
		public static bool supportsLocationService { get { return false; } }
		public static int maxTextureSize { get { return 4096; } }
		public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return true; }
	}

	public sealed class Handheld
	{
		public static bool use32BitDisplayBuffer { get; set; }
		public static void Vibrate() { }
		public static bool PlayFullScreenMovie(string path) { return true; }
		public static void StartActivityIndicator() { }
		public static void StopActivityIndicator() { }
		public static void ClearShaderCache() { }
	}

	public sealed class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard { text = text }; }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return Open(text); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection) { return Open(text); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure) { return Open(text); }
		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get { return true; } }
		public bool wasCanceled { get { return false; } }
		public static bool hideInput { get; set; }
		public static bool visible { get { return false; } }
	}

	public sealed class Cursor
	{
		public static bool visible { get; set; } = true;
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
	}

	public enum CursorMode { Auto = 0, ForceSoftware = 1 }

	public class TextAsset : Object
	{
		string m_text = "";
		byte[] m_bytes;

		public TextAsset() { }
		public TextAsset(string text) { m_text = text ?? ""; }

		public string text { get { return m_bytes != null ? Encoding.UTF8.GetString(m_bytes) : m_text; } }
		public byte[] bytes { get { return m_bytes != null ? m_bytes : Encoding.UTF8.GetBytes(m_text); } }

		// For the host: a text asset with these bytes.
		public static TextAsset FromBytes(string name, byte[] data)
		{
			TextAsset t = new TextAsset();
			t.m_name = name ?? "";
			t.m_bytes = data;
			return t;
		}

		public override string ToString() { return text; }
	}

	public sealed class Font : Object
	{
		public Font() { }
		public Font(string name) { m_name = name ?? ""; }
		public Material material { get; set; }
		public string[] fontNames { get; set; } = new string[0];
		public bool dynamic { get { return true; } }
		public bool HasCharacter(char c) { return true; }
		public void RequestCharactersInTexture(string characters) { }
		public void RequestCharactersInTexture(string characters, int size) { }
		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
		public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font(fontname); }
		public static string[] GetOSInstalledFontNames() { return new string[0]; }
	}

	public sealed class Sprite : Object
	{
		internal Sprite() { }
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return rect; } }
		public Vector2 pivot { get; private set; }
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0f)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsToUnits)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			s.pivot = pivot;
			return s;
		}
	}

	// Unity's Java bridge: off an Android device every construction and call throws.
	public class AndroidJavaObject : IDisposable
	{
		internal static Exception NotAndroid() { return new Exception("not running on Android"); }

		protected AndroidJavaObject() { }
		public AndroidJavaObject(string className, params object[] args) { throw NotAndroid(); }

		public void Call(string methodName, params object[] args) { throw NotAndroid(); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { throw NotAndroid(); }
		public void CallStatic(string methodName, params object[] args) { throw NotAndroid(); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { throw NotAndroid(); }
		public FieldType Get<FieldType>(string fieldName) { throw NotAndroid(); }
		public void Set<FieldType>(string fieldName, FieldType val) { throw NotAndroid(); }
		public FieldType GetStatic<FieldType>(string fieldName) { throw NotAndroid(); }
		public void SetStatic<FieldType>(string fieldName, FieldType val) { throw NotAndroid(); }
		public IntPtr GetRawObject() { throw NotAndroid(); }
		public IntPtr GetRawClass() { throw NotAndroid(); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { throw NotAndroid(); }
	}

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface) { }
	}
}
