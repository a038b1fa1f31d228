// Stands in for the Unity engine (headless): small plain pieces — SystemInfo (a stable device id)
// and the Android bridge classes, whose constructors and calls throw as they do when not running
// on Android.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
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
	}

	// Unity's Java bridge: off an Android device every construction and call throws.
	public class AndroidJavaObject : IDisposable
	{
		internal static Exception NotAndroid() { return new Exception("not running on Android"); }

		protected AndroidJavaObject() { }

		public void Call(string methodName, params object[] args) { throw NotAndroid(); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { throw NotAndroid(); }
		public FieldType GetStatic<FieldType>(string fieldName) { throw NotAndroid(); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { throw NotAndroid(); }
	}
}
