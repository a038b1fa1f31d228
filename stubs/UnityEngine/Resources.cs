// Stands in for the Unity engine (headless): Resources — Load returns what the host registered
// with EngineLoop.RegisterResource (null for a path registered with a null asset: a missing one),
// else a blank placeholder of the asked type (no type: a blank prefab GameObject named after the
// path). UnloadUnusedAssets does nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly Dictionary<string, Object> s_registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Object> s_placeholders = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		internal static void Reset()
		{
			s_registered.Clear();
			s_placeholders.Clear();
		}

		internal static void Register(string path, Object asset)
		{
			s_registered[Normalize(path)] = asset;
		}

		static string Normalize(string path)
		{
			path = (path ?? "").Replace('\\', '/').Trim('/');
			return path;
		}

		static string AssetName(string path)
		{
			int i = path.LastIndexOf('/');
			return i >= 0 ? path.Substring(i + 1) : path;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string key = Normalize(path);
			Object asset;
			// A path registered with no asset is missing: Load gives null, as Unity does.
			if (s_registered.TryGetValue(key, out asset) && (object)asset == null) return null;
			if (s_registered.TryGetValue(key, out asset) && asset)
			{
				if (type.IsInstanceOfType(asset)) return asset;
				GameObject go = asset as GameObject;
				if ((object)go != null && typeof(Component).IsAssignableFrom(type))
				{
					Component c = go.GetComponent(type);
					if ((object)c != null) return c;
				}
			}
			string pkey = type.FullName + "|" + key;
			Object ph;
			if (s_placeholders.TryGetValue(pkey, out ph) && ph) return ph;
			ph = MakePlaceholder(AssetName(key), type);
			s_placeholders[pkey] = ph;
			return ph;
		}

		static Object MakePlaceholder(string name, Type type)
		{
			if (type == typeof(Object) || type == typeof(GameObject) || type.IsAbstract && !typeof(Texture).IsAssignableFrom(type))
				return EngineLoop.NewPrefab(name);
			if (typeof(Component).IsAssignableFrom(type))
				return EngineLoop.NewPrefab(name, type).GetComponent(type);
			if (type == typeof(Texture)) type = typeof(Texture2D);
			if (type == typeof(Material))
			{
				Material m = new Material(Shader.Find("Diffuse"));
				m.name = name;
				return m;
			}
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation();
		}
	}
}
