// Stands in for the Unity engine (headless): Animator as a small state model — parameters, speed,
// update mode, layers, and per layer a current state whose normalizedTime runs at one clip
// length a second (clip length from the controller, default 1 s). States change by Play or by the
// controller's StateRule, which the host supplies (RuntimeAnimatorController here is a stand-in
// that carries that rule). Nothing is animated.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public enum AnimatorUpdateMode { Normal = 0, UnscaledTime = 2 }

	// Stand-in for the controller asset: the host says which state the parameters lead to.
	public class RuntimeAnimatorController : Object
	{
		// (animator, layer) -> the full state name (e.g. "Base Layer.idle") the animator is in now;
		// null keeps the current state.
		public Func<Animator, int, string> StateRule;
		// Full state name -> clip length in seconds (null or <= 0: 1 second).
		public Func<string, float> StateLength;
		public int LayerCount = 1;

		public RuntimeAnimatorController() { }
		public RuntimeAnimatorController(string name) { m_name = name ?? ""; }
	}

	public struct AnimatorStateInfo
	{
		internal int m_FullPath;
		internal float m_NormalizedTime;

		public int nameHash { get { return m_FullPath; } }
		public float normalizedTime { get { return m_NormalizedTime; } }
	}

	public sealed class Animator : Behaviour, IEngineTicked
	{
		sealed class Layer
		{
			public string state;
			public int fullHash;
			public float normalizedTime;
		}

		RuntimeAnimatorController m_controller;
		Dictionary<int, int> m_ints = new Dictionary<int, int>();
		Dictionary<int, bool> m_bools = new Dictionary<int, bool>();
		List<Layer> m_layers = new List<Layer>();

		public float speed { get; set; } = 1f;
		public AnimatorUpdateMode updateMode { get; set; }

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
			return (int)h;
		}

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return m_controller; }
			set
			{
				if (ReferenceEquals(value, m_controller)) return;
				m_controller = value;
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
				m_layers.Add(new Layer());
			return m_layers[index];
		}

		public void SetLayerWeight(int layerIndex, float weight) { GetLayer(layerIndex); }

		public void SetInteger(string name, int value) { m_ints[StringToHash(name)] = value; }
		public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
		public int GetInteger(int id) { int v; return m_ints.TryGetValue(id, out v) ? v : 0; }

		public void SetBool(string name, bool value) { m_bools[StringToHash(name)] = value; }
		public bool GetBool(string name) { return GetBool(StringToHash(name)); }
		public bool GetBool(int id) { bool v; return m_bools.TryGetValue(id, out v) && v; }

		// ---- states ----
		void SetState(Layer l, string state)
		{
			l.state = state;
			l.fullHash = state == null ? 0 : StringToHash(state);
			l.normalizedTime = 0f;
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			Layer l = GetLayer(layer);
			if (l.state != stateName) SetState(l, stateName);
			if (!float.IsNegativeInfinity(normalizedTime)) l.normalizedTime = normalizedTime;
		}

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
			info.m_NormalizedTime = l.normalizedTime;
			return info;
		}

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
			m_ints = new Dictionary<int, int>(o.m_ints);
			m_bools = new Dictionary<int, bool>(o.m_bools);
			m_layers = new List<Layer>();
		}
	}
}
