// Stands in for the Unity engine (headless): rendering state only — renderers (material instanced
// on first access as in Unity), materials and shaders (Shader.Find never null), textures, lights,
// lightmaps, render settings, line renderers. Nothing draws.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader s;
			if (name == null) name = "";
			// An unknown or null name gets a new empty shader, cached under that name, with null
			// stored as the empty name. Unity instead returns null for a shader it cannot find. A
			// cached shader that has since been destroyed is replaced with a new one.
			if (!s_shaders.TryGetValue(name, out s) || !s)
			{
				s = new Shader();
				s.m_name = name;
				s_shaders[name] = s;
			}
			return s;
		}
	}

	public class Material : Object
	{
		Shader m_shader;
		Dictionary<string, object> m_props = new Dictionary<string, object>();

		public Material(Shader shader) { m_shader = shader; m_name = ""; }
		public Material(Material source)
		{
			m_shader = source.m_shader;
			m_props = new Dictionary<string, object>(source.m_props);
			m_name = source.m_name;
		}

		internal override Object CloneAsset()
		{
			Material m = (Material)base.CloneAsset();
			m.m_props = new Dictionary<string, object>(m_props);
			return m;
		}

		public Shader shader { get { return m_shader; } set { m_shader = value; } }

		T Get<T>(string name, T def)
		{
			object v;
			return name != null && m_props.TryGetValue(name, out v) && v is T ? (T)v : def;
		}

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		public void SetColor(string propertyName, Color color) { m_props[propertyName] = color; }
		public void SetFloat(string propertyName, float value) { m_props[propertyName] = value; }
		public void SetTexture(string propertyName, Texture texture) { m_props[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { m_props[propertyName + "_ST.offset"] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "_ST.offset", Vector2.zero); }
		public void SetTextureScale(string propertyName, Vector2 scale) { m_props[propertyName + "_ST.scale"] = scale; }
		public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "_ST.scale", Vector2.one); }
	}

	public class Texture : Object
	{
		internal Texture() { }
	}

	public sealed class Texture2D : Texture
	{
		/// <summary>
		/// Only this internal constructor exists, so code cannot create a texture of a given size
		/// as Unity's public Texture2D(width, height) constructor allows. The object holds no
		/// pixels or dimensions.
		/// </summary>
		internal Texture2D() { }
	}

	public class Renderer : Component
	{
		internal bool m_enabled = true;
		internal Material[] m_materials = new Material[] { new Material(Shader.Find("Diffuse")) };
		bool m_instanced;

		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }

		public Material sharedMaterial
		{
			get { return m_materials.Length > 0 ? m_materials[0] : null; }
			set
			{
				if (m_materials.Length == 0) m_materials = new Material[1];
				m_materials[0] = value;
			}
		}

		// Like Unity: the first access makes this renderer its own copies of its materials.
		void Instance()
		{
			if (m_instanced) return;
			m_instanced = true;
			for (int i = 0; i < m_materials.Length; i++)
			{
				if (m_materials[i] == null) continue;
				Material copy = new Material(m_materials[i]);
				copy.m_name = m_materials[i].m_name + " (Instance)";
				m_materials[i] = copy;
			}
		}

		public Material material
		{
			get { Instance(); return sharedMaterial; }
			set { sharedMaterial = value; }
		}

		internal override void OnCloned(Component original, Dictionary<Object, Object> map)
		{
			m_materials = (Material[])((Renderer)original).m_materials.Clone();
			m_instanced = false;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] m_positions = new Vector3[2];

		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;

		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= m_positions.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
			m_positions[index] = position;
		}
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }

		internal override void OnCloned(Component original, Dictionary<Object, Object> map)
		{
			base.OnCloned(original, map);
			m_positions = (Vector3[])((LineRenderer)original).m_positions.Clone();
		}
	}

	public sealed class Light : Behaviour
	{
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapFar { get; set; }
	}

	public sealed class LightmapSettings
	{
		static LightmapData[] s_lightmaps = new LightmapData[0];
		public static LightmapData[] lightmaps { get { return s_lightmaps; } set { s_lightmaps = value ?? new LightmapData[0]; } }
	}

	public sealed class RenderSettings
	{
		public static Material skybox { get; set; }
	}
}
