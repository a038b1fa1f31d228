// Stands in for the Unity engine (headless): Animator as a small state model — parameters, speed,
// update mode, layer weights, and per layer a current state whose normalizedTime runs at one clip
// length a second (clip length from the controller, default 1 s). States change by Play/CrossFade
// or by the controller's StateRule, which the host supplies (RuntimeAnimatorController here is a
// stand-in that carries that rule). Nothing is animated.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
	public enum AnimatorCullingMode { AlwaysAnimate = 0, BasedOnRenderers = 1, CullUpdateTransforms = 1, CullCompletely = 2 }

	// Stand-in for the controller asset: the host says which state the parameters lead to.
	public class RuntimeAnimatorController : Object
	{
		// (animator, layer) -> the full state name (e.g. "Base Layer.idle") the animator is in now;
		// null keeps the current state.
		public Func<Animator, int, string> StateRule;
		// Full state name -> clip length in seconds (null or <= 0: 1 second).
		public Func<string, float> StateLength;
		// Full state name -> whether its clip loops.
		public Func<string, bool> StateLoops;
		// Full state name -> the state's tag (AnimatorStateInfo.tagHash / IsTag).
		public Func<string, string> StateTag;
		public int LayerCount = 1;

		public RuntimeAnimatorController() { }
		public RuntimeAnimatorController(string name) { m_name = name ?? ""; }

		public AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
	}

	public struct AnimatorStateInfo
	{
		internal int m_FullPath;
		internal int m_ShortName;
		internal int m_Tag;
		internal float m_NormalizedTime;
		internal float m_Length;
		internal bool m_Loop;

		public int nameHash { get { return m_FullPath; } }
		public int fullPathHash { get { return m_FullPath; } }
		public int shortNameHash { get { return m_ShortName; } }
		public int tagHash { get { return m_Tag; } }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
		public bool loop { get { return m_Loop; } }
		public bool IsName(string name)
		{
			int h = Animator.StringToHash(name);
			return h == m_FullPath || h == m_ShortName;
		}
		public bool IsTag(string tag) { return Animator.StringToHash(tag) == m_Tag; }
	}

	public struct AnimatorTransitionInfo
	{
		public int nameHash { get { return 0; } }
		public int userNameHash { get { return 0; } }
		public float normalizedTime { get { return 0f; } }
		public bool IsName(string name) { return false; }
		public bool IsUserName(string name) { return false; }
	}

	public sealed class AnimationInfo
	{
		public AnimationClip clip { get { return null; } }
		public float weight { get { return 1f; } }
	}

	public sealed class Avatar : Object { }

	public sealed class Animator : Behaviour, IEngineTicked
	{
		sealed class Layer
		{
			public string state;
			public int fullHash;
			public int shortHash;
			public float normalizedTime;
			public float weight;
		}

		RuntimeAnimatorController m_controller;
		Dictionary<int, float> m_floats = new Dictionary<int, float>();
		Dictionary<int, int> m_ints = new Dictionary<int, int>();
		Dictionary<int, bool> m_bools = new Dictionary<int, bool>();
		List<Layer> m_layers = new List<Layer>();

		static readonly Dictionary<int, string> s_hashNames = new Dictionary<int, string>();

		public float speed { get; set; } = 1f;
		public AnimatorUpdateMode updateMode { get; set; }
		public AnimatorCullingMode cullingMode { get; set; }
		public bool applyRootMotion { get; set; }
		public bool animatePhysics { get { return updateMode == AnimatorUpdateMode.AnimatePhysics; } set { updateMode = value ? AnimatorUpdateMode.AnimatePhysics : AnimatorUpdateMode.Normal; } }
		public Avatar avatar { get; set; }
		public bool isInitialized { get { return m_controller != null; } }
		public bool hasRootMotion { get { return false; } }
		public bool isHuman { get { return false; } }
		public bool stabilizeFeet { get; set; }
		public float feetPivotActive { get; set; }
		public Vector3 deltaPosition { get { return Vector3.zero; } }
		public Quaternion deltaRotation { get { return Quaternion.identity; } }

		// Any stable hash; the same string always gives the same number.
		public static int StringToHash(string name)
		{
			if (name == null) name = "";
			uint h = 2166136261;
			foreach (byte b in Encoding.UTF8.GetBytes(name))
			{
				h ^= b;
				h *= 16777619;
			}
			int r = (int)h;
			lock (s_hashNames) s_hashNames[r] = name;
			return r;
		}

		static string NameOfHash(int hash)
		{
			string n;
			lock (s_hashNames) return s_hashNames.TryGetValue(hash, out n) ? n : null;
		}

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return m_controller; }
			set
			{
				if (ReferenceEquals(value, m_controller)) return;
				m_controller = value;
				m_floats.Clear();
				m_ints.Clear();
				m_bools.Clear();
				m_layers.Clear();
			}
		}

		public int layerCount
		{
			get
			{
				if (m_controller == null) return 0;
				return Math.Max(Math.Max(1, m_controller.LayerCount), m_layers.Count);
			}
		}

		Layer GetLayer(int index)
		{
			if (index < 0) index = 0;
			while (m_layers.Count <= index)
			{
				Layer l = new Layer();
				l.weight = m_layers.Count == 0 ? 1f : 0f;
				m_layers.Add(l);
			}
			return m_layers[index];
		}

		public string GetLayerName(int layerIndex) { return layerIndex == 0 ? "Base Layer" : "Layer " + layerIndex; }
		public float GetLayerWeight(int layerIndex) { return GetLayer(layerIndex).weight; }
		public void SetLayerWeight(int layerIndex, float weight) { GetLayer(layerIndex).weight = weight; }

		// ---- parameters ----
		public void SetFloat(string name, float value) { m_floats[StringToHash(name)] = value; }
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
		public void SetFloat(int id, float value) { m_floats[id] = value; }
		public void SetFloat(int id, float value, float dampTime, float deltaTime) { m_floats[id] = value; }
		public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
		public float GetFloat(int id) { float v; return m_floats.TryGetValue(id, out v) ? v : 0f; }

		public void SetInteger(string name, int value) { m_ints[StringToHash(name)] = value; }
		public void SetInteger(int id, int value) { m_ints[id] = value; }
		public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
		public int GetInteger(int id) { int v; return m_ints.TryGetValue(id, out v) ? v : 0; }

		public void SetBool(string name, bool value) { m_bools[StringToHash(name)] = value; }
		public void SetBool(int id, bool value) { m_bools[id] = value; }
		public bool GetBool(string name) { return GetBool(StringToHash(name)); }
		public bool GetBool(int id) { bool v; return m_bools.TryGetValue(id, out v) && v; }

		// A trigger is a bool that stays set until a StateRule (or ResetTrigger) clears it.
		public void SetTrigger(string name) { SetBool(name, true); }
		public void SetTrigger(int id) { SetBool(id, true); }
		public void ResetTrigger(string name) { SetBool(name, false); }
		public void ResetTrigger(int id) { SetBool(id, false); }

		public bool IsParameterControlledByCurve(string name) { return false; }

		// ---- states ----
		void SetState(Layer l, string state)
		{
			l.state = state;
			l.fullHash = state == null ? 0 : StringToHash(state);
			int dot = state == null ? -1 : state.LastIndexOf('.');
			l.shortHash = state == null ? 0 : StringToHash(dot >= 0 ? state.Substring(dot + 1) : state);
			l.normalizedTime = 0f;
		}

		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
		public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			Layer l = GetLayer(layer);
			if (l.state != stateName) SetState(l, stateName);
			if (!float.IsNegativeInfinity(normalizedTime)) l.normalizedTime = normalizedTime;
		}
		public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
		public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			string name = NameOfHash(stateNameHash);
			if (name != null) { Play(name, layer, normalizedTime); return; }
			Layer l = GetLayer(layer);
			l.state = null;
			l.fullHash = l.shortHash = stateNameHash;
			l.normalizedTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
		}

		public void CrossFade(string stateName, float transitionDuration) { Play(stateName, -1, float.NegativeInfinity); }
		public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer, float.NegativeInfinity); }
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }
		public void CrossFade(int stateNameHash, float transitionDuration) { Play(stateNameHash, -1, float.NegativeInfinity); }
		public void CrossFade(int stateNameHash, float transitionDuration, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
		public void CrossFade(int stateNameHash, float transitionDuration, int layer, float normalizedTime) { Play(stateNameHash, layer, normalizedTime); }

		public bool IsInTransition(int layerIndex) { return false; }

		float LengthOf(string state)
		{
			if (m_controller == null || m_controller.StateLength == null || state == null) return 1f;
			float len = m_controller.StateLength(state);
			return len > 0f ? len : 1f;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Layer l = GetLayer(layerIndex);
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.m_FullPath = l.fullHash;
			info.m_ShortName = l.shortHash;
			info.m_NormalizedTime = l.normalizedTime;
			info.m_Length = LengthOf(l.state);
			info.m_Loop = m_controller != null && m_controller.StateLoops != null && l.state != null && m_controller.StateLoops(l.state);
			string tag = m_controller != null && m_controller.StateTag != null && l.state != null ? m_controller.StateTag(l.state) : null;
			info.m_Tag = tag == null ? 0 : StringToHash(tag);
			return info;
		}

		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) { return new AnimatorTransitionInfo(); }
		public AnimationInfo[] GetCurrentAnimationClipState(int layerIndex) { return new AnimationInfo[0]; }
		public AnimationInfo[] GetNextAnimationClipState(int layerIndex) { return new AnimationInfo[0]; }

		public void Rebind() { m_layers.Clear(); }
		public void StopPlayback() { }
		public void StartPlayback() { }

		// Advances the model by deltaTime (speed applies): asks the rule for each layer's state, then
		// runs the current state's normalizedTime.
		public void Update(float deltaTime)
		{
			int layers = layerCount;
			for (int i = 0; i < layers; i++)
			{
				Layer l = GetLayer(i);
				string next = null;
				if (m_controller != null && m_controller.StateRule != null) next = m_controller.StateRule(this, i);
				if (next != null && next != l.state)
				{
					SetState(l, next);
					continue;
				}
				if (l.state == null && l.fullHash == 0) continue;
				l.normalizedTime += deltaTime * speed / LengthOf(l.state);
			}
		}

		void IEngineTicked.EngineTick()
		{
			Update(updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
		}

		internal override void OnCloned(Component original, Dictionary<Object, Object> map)
		{
			Animator o = (Animator)original;
			m_floats = new Dictionary<int, float>(o.m_floats);
			m_ints = new Dictionary<int, int>(o.m_ints);
			m_bools = new Dictionary<int, bool>(o.m_bools);
			m_layers = new List<Layer>();
		}
	}
}
