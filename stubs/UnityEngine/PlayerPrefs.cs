// Stands in for the Unity engine (headless): PlayerPrefs — int/string values kept in
// <persistentDataPath>/prefs/playerprefs.xml (a subfolder: the game deletes unknown files directly
// in persistentDataPath), written on every change so a killed process keeps them. A key stored
// with another type reads as the default, as in Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		enum Kind { Int, String }

		struct Entry
		{
			public Kind kind;
			public string value;
		}

		static Dictionary<string, Entry> s_values;
		static string s_file;

		static string FilePath() { return Path.Combine(Application.persistentDataPath, "prefs", "playerprefs.xml"); }

		internal static void Load()
		{
			s_values = new Dictionary<string, Entry>();
			s_file = FilePath();
			if (!File.Exists(s_file)) return;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(s_file);
				foreach (XmlNode n in doc.DocumentElement.ChildNodes)
				{
					XmlElement e = n as XmlElement;
					if (e == null) continue;
					Entry en = new Entry();
					switch (e.Name)
					{
						case "int": en.kind = Kind.Int; break;
						case "string": en.kind = Kind.String; break;
						default: continue;
					}
					en.value = e.InnerText;
					s_values[e.GetAttribute("key")] = en;
				}
			}
			catch (Exception ex)
			{
				Debug.LogWarning("PlayerPrefs: could not read " + s_file + ": " + ex.Message);
			}
		}

		static Dictionary<string, Entry> Values
		{
			get
			{
				// Values are reloaded from disk whenever persistentDataPath now gives a different
				// file than the one last loaded, so changing that path switches to a separate set
				// of prefs. In Unity that path does not change while the player runs.
				if (s_values == null || s_file != FilePath()) Load();
				return s_values;
			}
		}

		public static void Save()
		{
			Dictionary<string, Entry> values = Values;
			string dir = Path.GetDirectoryName(s_file);
			Directory.CreateDirectory(dir);
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("playerprefs");
			doc.AppendChild(root);
			foreach (KeyValuePair<string, Entry> kv in values)
			{
				XmlElement e = doc.CreateElement(kv.Value.kind == Kind.Int ? "int" : "string");
				e.SetAttribute("key", kv.Key);
				e.InnerText = kv.Value.value;
				root.AppendChild(e);
			}
			string tmp = s_file + ".tmp";
			doc.Save(tmp);
			File.Move(tmp, s_file, true);
		}

		static void Set(string key, Kind kind, string value)
		{
			Entry e = new Entry();
			e.kind = kind;
			e.value = value;
			Values[key] = e;
			Save();
		}

		static bool TryGet(string key, Kind kind, out string value)
		{
			Entry e;
			if (key != null && Values.TryGetValue(key, out e) && e.kind == kind) { value = e.value; return true; }
			value = null;
			return false;
		}

		public static void SetInt(string key, int value) { Set(key, Kind.Int, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, Kind.String, value ?? ""); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v;
			return TryGet(key, Kind.Int, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string v;
			return TryGet(key, Kind.String, out v) ? v : defaultValue;
		}
	}
}
