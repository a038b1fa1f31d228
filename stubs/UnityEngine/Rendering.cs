// Stands in for the Unity engine (headless): rendering state only — renderers (material instanced
// on first access as in Unity), materials and shaders (Shader.Find never null), textures, lights,
// lightmaps, render settings, meshes, line and trail renderers, quality settings. Nothing draws.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14 }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, DefaultHDR = 9, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16 }
	public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }
	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
	public enum LightRenderMode { Auto = 0, ForcePixel = 1, ForceVertex = 2 }
	public enum LightmapsMode { Single = 0, Dual = 1, Directional = 2 }
	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
	public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }
	public enum ShadowProjection { CloseFit = 0, StableFit = 1 }

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader s;
			if (name == null) name = "";
			if (!s_shaders.TryGetValue(name, out s) || !s)
			{
				s = new Shader();
				s.m_name = name;
				s_shaders[name] = s;
			}
			return s;
		}

		public static int PropertyToID(string name) { return Animator.StringToHash(name); }
		public bool isSupported { get { return true; } }
		public int maximumLOD { get; set; } = -1;
		public int renderQueue { get { return 2000; } }
		public static int globalMaximumLOD { get; set; } = -1;
		public static void SetGlobalFloat(string propertyName, float value) { }
		public static void SetGlobalColor(string propertyName, Color color) { }
		public static void SetGlobalVector(string propertyName, Vector4 vec) { }
		public static void SetGlobalTexture(string propertyName, Texture tex) { }
		public static void SetGlobalMatrix(string propertyName, Matrix4x4 mat) { }
		public static void EnableKeyword(string keyword) { }
		public static void DisableKeyword(string keyword) { }
		public static void WarmupAllShaders() { }
	}

	public class Material : Object
	{
		Shader m_shader;
		Dictionary<string, object> m_props = new Dictionary<string, object>();
		HashSet<string> m_keywords = new HashSet<string>();

		internal Material() { m_shader = Shader.Find("Diffuse"); }
		public Material(Shader shader) { m_shader = shader; m_name = ""; }
		public Material(Material source)
		{
			m_shader = source.m_shader;
			m_props = new Dictionary<string, object>(source.m_props);
			m_keywords = new HashSet<string>(source.m_keywords);
			renderQueue = source.renderQueue;
			m_name = source.m_name;
		}
		public Material(string contents) { m_shader = Shader.Find(contents ?? ""); }

		internal override Object CloneAsset()
		{
			Material m = (Material)base.CloneAsset();
			m.m_props = new Dictionary<string, object>(m_props);
			m.m_keywords = new HashSet<string>(m_keywords);
			return m;
		}

		public Shader shader { get { return m_shader; } set { m_shader = value; } }
		public int renderQueue { get; set; } = -1;
		public int passCount { get { return 1; } }
		public string[] shaderKeywords { get { return new List<string>(m_keywords).ToArray(); } set { m_keywords = new HashSet<string>(value ?? new string[0]); } }

		T Get<T>(string name, T def)
		{
			object v;
			return name != null && m_props.TryGetValue(name, out v) && v is T ? (T)v : def;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		public void SetColor(string propertyName, Color color) { m_props[propertyName] = color; }
		public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
		public void SetVector(string propertyName, Vector4 vector) { m_props[propertyName] = vector; }
		public Vector4 GetVector(string propertyName) { return Get(propertyName, Vector4.zero); }
		public void SetFloat(string propertyName, float value) { m_props[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetInt(string propertyName, int value) { m_props[propertyName] = (float)value; }
		public int GetInt(string propertyName) { return (int)Get(propertyName, 0f); }
		public void SetMatrix(string propertyName, Matrix4x4 matrix) { m_props[propertyName] = matrix; }
		public Matrix4x4 GetMatrix(string propertyName) { return Get(propertyName, Matrix4x4.identity); }
		public void SetTexture(string propertyName, Texture texture) { m_props[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { m_props[propertyName + "_ST.offset"] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "_ST.offset", Vector2.zero); }
		public void SetTextureScale(string propertyName, Vector2 scale) { m_props[propertyName + "_ST.scale"] = scale; }
		public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "_ST.scale", Vector2.one); }
		public bool HasProperty(string propertyName) { return true; }
		public void EnableKeyword(string keyword) { m_keywords.Add(keyword); }
		public void DisableKeyword(string keyword) { m_keywords.Remove(keyword); }
		public bool IsKeywordEnabled(string keyword) { return m_keywords.Contains(keyword); }
		public bool SetPass(int pass) { return true; }
		public string GetTag(string tag, bool searchFallbacks) { return ""; }
		public string GetTag(string tag, bool searchFallbacks, string defaultValue) { return defaultValue; }
		public void CopyPropertiesFromMaterial(Material mat)
		{
			if (mat == null) return;
			m_props = new Dictionary<string, object>(mat.m_props);
			m_keywords = new HashSet<string>(mat.m_keywords);
		}
		public void Lerp(Material start, Material end, float t) { CopyPropertiesFromMaterial(t < 0.5f ? start : end); }
	}

	public class Texture : Object
	{
		internal int m_width = 2, m_height = 2;

		internal Texture() { }

		public virtual int width { get { return m_width; } set { m_width = value; } }
		public virtual int height { get { return m_height; } set { m_height = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public int anisoLevel { get; set; } = 1;
		public TextureWrapMode wrapMode { get; set; }
		public float mipMapBias { get; set; }
		public Vector2 texelSize { get { return new Vector2(1f / m_width, 1f / m_height); } }
		public IntPtr GetNativeTexturePtr() { return IntPtr.Zero; }
		public static int masterTextureLimit { get; set; }
		public static int anisotropicFiltering { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		Color[] m_pixels;

		internal Texture2D() { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			m_width = Math.Max(1, width);
			m_height = Math.Max(1, height);
			this.format = format;
		}

		public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
		public int mipmapCount { get { return 1; } }

		public static Texture2D whiteTexture { get { return new Texture2D(4, 4); } }
		public static Texture2D blackTexture { get { return new Texture2D(4, 4); } }

		Color[] Pixels()
		{
			if (m_pixels == null || m_pixels.Length != m_width * m_height) m_pixels = new Color[m_width * m_height];
			return m_pixels;
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_width || y >= m_height) return;
			Pixels()[y * m_width + x] = color;
		}
		public Color GetPixel(int x, int y)
		{
			x = Mathf.Clamp(x, 0, m_width - 1);
			y = Mathf.Clamp(y, 0, m_height - 1);
			return Pixels()[y * m_width + x];
		}
		public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * m_width), (int)(v * m_height)); }
		public Color[] GetPixels() { return (Color[])Pixels().Clone(); }
		public void SetPixels(Color[] colors) { if (colors != null && colors.Length == m_width * m_height) m_pixels = (Color[])colors.Clone(); }
		public Color32[] GetPixels32()
		{
			Color[] p = Pixels();
			Color32[] r = new Color32[p.Length];
			for (int i = 0; i < p.Length; i++) r[i] = p[i];
			return r;
		}
		public void SetPixels32(Color32[] colors)
		{
			if (colors == null || colors.Length != m_width * m_height) return;
			Color[] p = Pixels();
			for (int i = 0; i < p.Length; i++) p[i] = colors[i];
		}
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public bool Resize(int width, int height) { m_width = Math.Max(1, width); m_height = Math.Max(1, height); m_pixels = null; return true; }
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; return Resize(width, height); }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public byte[] EncodeToPNG() { return new byte[0]; }
		public byte[] EncodeToJPG() { return new byte[0]; }

		// Takes the size from a PNG or JPEG header; the pixels stay blank.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47)
			{
				m_width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				m_height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
				m_pixels = null;
				return true;
			}
			if (data[0] == 0xFF && data[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < data.Length)
				{
					if (data[i] != 0xFF) { i++; continue; }
					byte marker = data[i + 1];
					int len = (data[i + 2] << 8) | data[i + 3];
					if (marker >= 0xC0 && marker <= 0xC3)
					{
						m_height = (data[i + 5] << 8) | data[i + 6];
						m_width = (data[i + 7] << 8) | data[i + 8];
						m_pixels = null;
						return true;
					}
					i += 2 + len;
				}
				return true;
			}
			return false;
		}
	}

	public sealed class RenderTexture : Texture
	{
		internal RenderTexture() { }
		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			m_width = width;
			m_height = height;
			this.depth = depth;
			this.format = format;
		}
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite) : this(width, height, depth, format) { }

		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public bool isPowerOfTwo { get; set; }
		public bool useMipMap { get; set; }
		public bool isCubemap { get; set; }
		public bool isVolume { get; set; }
		public int antiAliasing { get; set; } = 1;
		public bool enableRandomWrite { get; set; }
		bool m_created;
		public bool Create() { m_created = true; return true; }
		public void Release() { m_created = false; }
		public bool IsCreated() { return m_created; }
		public void DiscardContents() { }
		public void MarkRestoreExpected() { }
		public static RenderTexture active { get; set; }
		public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) { return new RenderTexture(width, height, depthBuffer, format); }
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public sealed class Cubemap : Texture
	{
		internal Cubemap() { }
	}

	public sealed class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
		public static void Blit(Texture source, Material mat) { }
		public static void Blit(Texture source, Material mat, int pass) { }
		public static void DrawTexture(Rect screenRect, Texture texture) { }
		public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer) { }
		public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
	}

	public class Renderer : Component
	{
		internal bool m_enabled = true;
		internal Material[] m_materials = new Material[] { new Material(Shader.Find("Diffuse")) };
		bool m_instanced;

		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
		public bool castShadows { get; set; } = true;
		public bool receiveShadows { get; set; } = true;
		public bool useLightProbes { get; set; }
		public Transform lightProbeAnchor { get; set; }
		public int lightmapIndex { get; set; } = -1;
		public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
		public Vector4 lightmapTilingOffset { get { return lightmapScaleOffset; } set { lightmapScaleOffset = value; } }
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
		public bool isPartOfStaticBatch { get { return false; } }
		public Matrix4x4 worldToLocalMatrix { get { return transform.worldToLocalMatrix; } }
		public Matrix4x4 localToWorldMatrix { get { return transform.localToWorldMatrix; } }

		// Visible while enabled on an active object (there is no camera culling here).
		public bool isVisible { get { return m_enabled && (object)m_gameObject != null && m_gameObject.activeInHierarchy; } }

		public Bounds bounds
		{
			get
			{
				MeshFilter mf = GetComponent<MeshFilter>();
				Bounds local = mf != null && mf.sharedMesh != null ? mf.sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one);
				Transform t = transform;
				Bounds b = new Bounds(t.TransformPoint(local.center), Vector3.zero);
				Vector3 c = local.center, e = local.extents;
				for (int i = 0; i < 8; i++)
					b.Encapsulate(t.TransformPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
				return b;
			}
		}

		public Material sharedMaterial
		{
			get { return m_materials.Length > 0 ? m_materials[0] : null; }
			set
			{
				if (m_materials.Length == 0) m_materials = new Material[1];
				m_materials[0] = value;
			}
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_materials.Clone(); }
			set { m_materials = value == null ? new Material[0] : (Material[])value.Clone(); m_instanced = false; }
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

		public Material[] materials
		{
			get { Instance(); return (Material[])m_materials.Clone(); }
			set { m_materials = value == null ? new Material[0] : (Material[])value.Clone(); m_instanced = true; }
		}

		internal override void OnCloned(Component original, Dictionary<Object, Object> map)
		{
			m_materials = (Material[])((Renderer)original).m_materials.Clone();
			m_instanced = false;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
		public SkinQuality quality { get; set; }
		public bool updateWhenOffscreen { get; set; }
		public Bounds localBounds { get; set; }
		public void BakeMesh(Mesh mesh) { }

		internal override void OnCloned(Component original, Dictionary<Object, Object> map)
		{
			base.OnCloned(original, map);
			SkinnedMeshRenderer o = (SkinnedMeshRenderer)original;
			bones = Cloner.RemapArray(o.bones, map);
			rootBone = (Transform)Cloner.Remap(o.rootBone, map);
		}
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_positions = new Vector3[2];

		public bool useWorldSpace { get; set; } = true;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;

		public void SetVertexCount(int count)
		{
			Vector3[] p = new Vector3[Math.Max(0, count)];
			Array.Copy(m_positions, p, Math.Min(p.Length, m_positions.Length));
			m_positions = p;
		}
		public int positionCount { get { return m_positions.Length; } set { SetVertexCount(value); } }
		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= m_positions.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
			m_positions[index] = position;
		}
		public Vector3 GetPosition(int index) { return m_positions[index]; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }

		internal override void OnCloned(Component original, Dictionary<Object, Object> map)
		{
			base.OnCloned(original, map);
			m_positions = (Vector3[])((LineRenderer)original).m_positions.Clone();
		}
	}

	public sealed class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public bool autodestruct { get; set; }
		public float minVertexDistance { get; set; } = 0.1f;
	}

	public sealed class Mesh : Object
	{
		public Mesh() { }

		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector4[] tangents { get; set; } = new Vector4[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Vector2[] uv2 { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public int[] triangles { get; set; } = new int[0];
		public Bounds bounds { get; set; }
		public int subMeshCount { get; set; } = 1;
		public int vertexCount { get { return vertices.Length; } }
		public Matrix4x4[] bindposes { get; set; } = new Matrix4x4[0];

		public void Clear() { Clear(true); }
		public void Clear(bool keepVertexLayout)
		{
			vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0];
			bounds = new Bounds();
		}
		public void RecalculateBounds()
		{
			Vector3[] v = vertices;
			if (v.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(v[0], Vector3.zero);
			foreach (Vector3 p in v) b.Encapsulate(p);
			bounds = b;
		}
		public void RecalculateNormals() { }
		public void Optimize() { }
		public void MarkDynamic() { }
		public int[] GetTriangles(int submesh) { return triangles; }
		public void SetTriangles(int[] triangles, int submesh) { this.triangles = triangles; }
		public int[] GetIndices(int submesh) { return triangles; }
	}

	public sealed class MeshFilter : Component
	{
		Mesh m_mesh;
		public Mesh sharedMesh { get { return m_mesh; } set { m_mesh = value; } }
		public Mesh mesh
		{
			get { if (m_mesh == null) m_mesh = new Mesh(); return m_mesh; }
			set { m_mesh = value; }
		}
	}

	public sealed class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public float spotAngle { get; set; } = 30f;
		public LightShadows shadows { get; set; }
		public float shadowStrength { get; set; } = 1f;
		public int cullingMask { get; set; } = -1;
		public LightRenderMode renderMode { get; set; }
		public Texture cookie { get; set; }
		public Flare flare { get; set; }
	}

	public sealed class Flare : Object { }

	public sealed class LensFlare : Behaviour
	{
		public Flare flare { get; set; }
		public float brightness { get; set; } = 1f;
		public Color color { get; set; } = Color.white;
	}

	public sealed class Skybox : Behaviour
	{
		public Material material { get; set; }
	}

	public sealed class GUILayer : Behaviour { }
	public sealed class FlareLayer : Behaviour { }

	public sealed class Projector : Behaviour
	{
		public Material material { get; set; }
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.1f;
		public float farClipPlane { get; set; } = 100f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 10f;
		public int ignoreLayers { get; set; }
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapFar { get; set; }
		public Texture2D lightmapNear { get; set; }
	}

	public sealed class LightmapSettings
	{
		static LightmapData[] s_lightmaps = new LightmapData[0];
		public static LightmapData[] lightmaps { get { return s_lightmaps; } set { s_lightmaps = value ?? new LightmapData[0]; } }
		public static LightmapsMode lightmapsMode { get; set; }
	}

	public sealed class RenderSettings
	{
		public static Material skybox { get; set; }
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = Color.gray;
		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
		public static float fogDensity { get; set; } = 0.01f;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static float haloStrength { get; set; } = 0.5f;
		public static float flareStrength { get; set; } = 1f;
	}

	public sealed class QualitySettings
	{
		static int s_level = 3;
		public static string[] names { get { return new string[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
		public static int GetQualityLevel() { return s_level; }
		public static void SetQualityLevel(int index) { s_level = index; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_level = index; }
		public static void IncreaseLevel() { s_level++; }
		public static void DecreaseLevel() { s_level--; }
		public static int pixelLightCount { get; set; } = 4;
		public static float shadowDistance { get; set; } = 150f;
		public static int shadowCascades { get; set; } = 1;
		public static ShadowProjection shadowProjection { get; set; }
		public static int masterTextureLimit { get; set; }
		public static int antiAliasing { get; set; }
		public static int vSyncCount { get; set; } = 1;
		public static float lodBias { get; set; } = 1f;
		public static int maximumLODLevel { get; set; }
		public static int particleRaycastBudget { get; set; } = 256;
		public static bool softVegetation { get; set; }
		public static int maxQueuedFrames { get; set; } = -1;
		public static int blendWeights { get; set; }
	}

	public sealed class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawRay(Ray r) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawIcon(Vector3 center, string name) { }
		public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
	}
}
