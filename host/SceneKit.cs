// The host's tools for building a scene's objects the way Unity's scene and prefab files hold them.
using System;
using System.Reflection;
using UnityEngine;

namespace GameHost
{
	public static class SceneKit
	{
		// A scene object with the given components, under parent (null: a root).
		public static GameObject Obj(string name, Transform parent, params Type[] components)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
				go.transform.parent = parent;
			foreach (Type t in components)
				go.AddComponent(t);
			return go;
		}

		// A prefab (an asset, never updated itself) with the given components.
		public static GameObject Prefab(string name, params Type[] components)
		{
			GameObject go = EngineLoop.NewPrefab(name);
			foreach (Type t in components)
				go.AddComponent(t);
			return go;
		}

		// A child object carrying one component, returned.
		public static T Child<T>(string name, Transform parent) where T : Component
		{
			return Obj(name, parent, typeof(T)).GetComponent<T>();
		}

		// A picture with placeholder art (named art, or after the picture), so `show` tells it apart.
		public static UITexture Art(string name, Transform parent, string art = null)
		{
			UITexture tex = Child<UITexture>(name, parent);
			tex.mainTexture = Resources.Load<Texture>(art ?? name);
			return tex;
		}

		// count blank assets of type T named name1, name2... (art a script indexes in an array).
		public static T[] Blank<T>(string name, int count) where T : UnityEngine.Object
		{
			T[] list = new T[count];
			for (int i = 0; i < count; i++)
				list[i] = (T)Resources.Load(name + (i + 1), typeof(T));
			return list;
		}

		// count child objects named prefix1, prefix2... each carrying T.
		public static T[] Children<T>(string prefix, Transform parent, int count) where T : Component
		{
			T[] list = new T[count];
			for (int i = 0; i < count; i++)
				list[i] = Child<T>(prefix + (i + 1), parent);
			return list;
		}

		// The handlers the button's onClick calls, in turn (what the scene's button holds).
		public static GameObject OnClick(GameObject button, params EventDelegate.Callback[] onClick)
		{
			foreach (EventDelegate.Callback call in onClick)
				EventDelegate.Add(button.GetComponent<UIButton>().onClick, call);
			return button;
		}

		// The object, made inactive (as the scene holds a panel a script shows later).
		public static GameObject Hidden(GameObject go)
		{
			go.SetActive(false);
			return go;
		}

		// Every public field of the script still empty that holds a scene object, a component or an
		// asset gets a placeholder: a child object named after the field (with that component), or a
		// blank asset. Arrays and prefabs are the builder's to set before.
		public static void Fill(Component script)
		{
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = f.GetValue(script);
				if (value != null && !(value is UnityEngine.Object && (UnityEngine.Object)value == null))
					continue;
				Type t = f.FieldType;
				if (t == typeof(GameObject))
					f.SetValue(script, Obj(f.Name, script.transform));
				else if (t == typeof(Transform))
					f.SetValue(script, Obj(f.Name, script.transform).transform);
				else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
					f.SetValue(script, Obj(f.Name, script.transform, t).GetComponent(t));
				else if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !t.IsAbstract)
					f.SetValue(script, Resources.Load(f.Name, t));
			}
		}
	}
}
