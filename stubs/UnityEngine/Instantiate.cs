// Stands in for the Unity engine (headless): Object.Instantiate — clones a GameObject hierarchy
// with its components (scripts get a fresh instance whose Unity-serialized fields are copied,
// references into the cloned hierarchy remapped to the clones), or shallow-copies a plain asset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Instantiate(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			if ((object)original == null || original.m_destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject;
			if ((object)srcRoot == null)
			{
				Component comp = original as Component;
				if ((object)comp == null)
				{
					// Assets that are neither GameObjects nor Components are copied member by
					// member, so their array and list fields stay shared with the original;
					// Unity's Instantiate copies the serialized data into the clone.
					Object copy = original.CloneAsset();
					copy.m_name = original.m_name + "(Clone)";
					return copy;
				}
				srcRoot = comp.m_gameObject;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneObject(srcRoot, null, map, pairs);
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				MonoBehaviour src = p.Key as MonoBehaviour;
				if ((object)src != null)
				{
					((MonoBehaviour)p.Value).m_enabled = src.m_enabled;
					Serializer.CopyFields(src, p.Value, typeof(MonoBehaviour), map);
				}
				else p.Value.OnCloned(p.Key, map);
			}

			root.m_name = srcRoot.m_name + "(Clone)";
			Transform rt = root.m_transform;
			Transform st = srcRoot.m_transform;
			if (placed)
			{
				rt.m_localPosition = position;
				rt.m_localRotation = Quaternion.NormalizeSafe(rotation);
			}
			else
			{
				rt.m_localPosition = st.position;
				rt.m_localRotation = st.WorldRotation();
			}
			rt.m_localScale = st.m_localScale;
			Engine.Sync(root);
			if (original is GameObject) return root;
			Object mapped;
			return map.TryGetValue(original, out mapped) ? mapped : null;
		}

		static GameObject CloneObject(GameObject src, GameObject parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.m_name, false);
			dst.m_tag = src.m_tag;
			dst.m_layer = src.m_layer;
			dst.m_activeSelf = src.m_activeSelf;
			map[src] = dst;
			map[src.m_transform] = dst.m_transform;
			Transform t = dst.m_transform, s = src.m_transform;
			t.m_localPosition = s.m_localPosition;
			t.m_localRotation = s.m_localRotation;
			t.m_localScale = s.m_localScale;
			if ((object)parent != null)
			{
				t.m_parent = parent.m_transform;
				parent.m_transform.m_children.Add(t);
			}
			foreach (Component c in src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				Component nc;
				if (c is MonoBehaviour)
				{
					try
					{
						nc = (Component)Activator.CreateInstance(c.GetType(), true);
					}
					catch (TargetInvocationException e)
					{
						Engine.Report(c.GetType().Name + "..ctor", e.InnerException ?? e);
						continue;
					}
				}
				else nc = c.CloneEngineComponent();
				Engine.Attach(dst, nc);
				map[c] = nc;
				pairs.Add(new KeyValuePair<Component, Component>(c, nc));
			}
			foreach (Transform child in s.m_children.ToArray())
				CloneObject(child.m_gameObject, dst, map, pairs);
			return dst;
		}

		internal static Object Remap(Object o, Dictionary<Object, Object> map)
		{
			if ((object)o == null) return null;
			Object c;
			return map.TryGetValue(o, out c) ? c : o;
		}
	}

	// Which fields Unity serializes, and copying them the way a prefab instantiation does.
	// Unity's rule reads [Serializable] and [NonSerialized], which .NET marks obsolete for its own
	// formatters; here they only decide what Instantiate copies.
#pragma warning disable SYSLIB0050
	internal static class Serializer
	{
		const int MaxDepth = 7;
		static readonly Dictionary<Type, List<FieldInfo>> s_fields = new Dictionary<Type, List<FieldInfo>>();

		static readonly HashSet<Type> s_unityValueTypes = new HashSet<Type>
		{
			typeof(Vector2), typeof(Vector3), typeof(Quaternion), typeof(Color),
			typeof(Rect), typeof(Bounds), typeof(LayerMask)
		};

		internal static List<FieldInfo> SerializedFields(Type type, Type stopAt)
		{
			List<FieldInfo> list;
			if (s_fields.TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			for (Type k = type; k != null && k != stopAt && k != typeof(object); k = k.BaseType)
			{
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (!IsSerializable(f.FieldType)) continue;
					list.Add(f);
				}
			}
			s_fields[type] = list;
			return list;
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (s_unityValueTypes.Contains(t)) return true;
			if (t.IsArray || IsList(t))
			{
				if (t.IsArray && t.GetArrayRank() != 1) return false;
				Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				if (e.IsArray || IsList(e)) return false;
				return IsSerializable(e);
			}
			if (t.IsGenericType || t.IsAbstract || t.IsInterface || t.IsPointer || t == typeof(object)) return false;
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			return (t.Attributes & TypeAttributes.Serializable) != 0;
		}

		internal static void CopyFields(object src, object dst, Type stopAt, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType(), stopAt))
				f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, 0));
		}

		static object CopyValue(object v, Type t, Dictionary<Object, Object> map, int depth)
		{
			// A null array, list or serializable-class field stays null in the clone here; Unity's
			// serializer does not keep null for such fields and gives the clone an empty or newly
			// constructed value.
			if (v == null) return null;
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || s_unityValueTypes.Contains(t)) return v;
			if (typeof(Object).IsAssignableFrom(t)) return Cloner.Remap((Object)v, map);
			if (t.IsArray)
			{
				Array a = (Array)v;
				Type e = t.GetElementType();
				Array r = Array.CreateInstance(e, a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), e, map, depth + 1), i);
				return r;
			}
			if (IsList(t))
			{
				Type e = t.GetGenericArguments()[0];
				IList r = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v) r.Add(CopyValue(item, e, map, depth + 1));
				return r;
			}
			if (depth >= MaxDepth) return t.IsValueType ? Activator.CreateInstance(t) : null;
			object inst;
			try
			{
				inst = Activator.CreateInstance(t, true);
			}
			catch (Exception)
			{
				inst = RuntimeHelpers.GetUninitializedObject(t);
			}
			foreach (FieldInfo f in SerializedFields(t, typeof(object)))
				f.SetValue(inst, CopyValue(f.GetValue(v), f.FieldType, map, depth + 1));
			return inst;
		}
	}
#pragma warning restore SYSLIB0050
}
