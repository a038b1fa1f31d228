// Stands in for the Unity engine (headless): the legacy Animation component as state only — named
// AnimationStates whose time runs while playing (clip length from AnimationClip.length, default
// 1 s); AnimationClip, AnimationCurve (real Hermite evaluation) and Keyframe.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1, BasedOnClipBounds = 2, BasedOnUserBounds = 3 }

	public struct Keyframe
	{
		public float time { get; set; }
		public float value { get; set; }
		public float inTangent { get; set; }
		public float outTangent { get; set; }
		public int tangentMode { get; set; }

		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; tangentMode = 0;
		}
	}

	[Serializable]
	public sealed class AnimationCurve
	{
		Keyframe[] m_keys;

		public AnimationCurve() { m_keys = new Keyframe[0]; }
		public AnimationCurve(params Keyframe[] keys) { m_keys = keys == null ? new Keyframe[0] : (Keyframe[])keys.Clone(); Sort(); }

		void Sort() { Array.Sort(m_keys, (a, b) => a.time.CompareTo(b.time)); }

		public Keyframe[] keys { get { return (Keyframe[])m_keys.Clone(); } set { m_keys = value == null ? new Keyframe[0] : (Keyframe[])value.Clone(); Sort(); } }
		public int length { get { return m_keys.Length; } }
		public Keyframe this[int index] { get { return m_keys[index]; } }
		public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
		public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;

		public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
		public int AddKey(Keyframe key)
		{
			List<Keyframe> l = new List<Keyframe>(m_keys);
			l.Add(key);
			m_keys = l.ToArray();
			Sort();
			return Array.IndexOf(m_keys, key);
		}
		public int MoveKey(int index, Keyframe key) { m_keys[index] = key; Sort(); return Array.IndexOf(m_keys, key); }
		public void RemoveKey(int index) { List<Keyframe> l = new List<Keyframe>(m_keys); l.RemoveAt(index); m_keys = l.ToArray(); }
		public void SmoothTangents(int index, float weight) { }

		public float Evaluate(float time)
		{
			int n = m_keys.Length;
			if (n == 0) return 0f;
			if (n == 1) return m_keys[0].value;
			float t0 = m_keys[0].time, t1 = m_keys[n - 1].time;
			float span = t1 - t0;
			if (span > 0f)
			{
				if (time > t1 && (postWrapMode == WrapMode.Loop)) time = t0 + Mathf.Repeat(time - t0, span);
				else if (time > t1 && postWrapMode == WrapMode.PingPong) time = t0 + Mathf.PingPong(time - t0, span);
				else if (time < t0 && preWrapMode == WrapMode.Loop) time = t0 + Mathf.Repeat(time - t0, span);
				else if (time < t0 && preWrapMode == WrapMode.PingPong) time = t0 + Mathf.PingPong(time - t0, span);
			}
			if (time <= t0) return m_keys[0].value;
			if (time >= t1) return m_keys[n - 1].value;
			for (int i = 0; i < n - 1; i++)
			{
				Keyframe a = m_keys[i], b = m_keys[i + 1];
				if (time < a.time || time > b.time) continue;
				float dt = b.time - a.time;
				if (dt <= 0f) return b.value;
				float t = (time - a.time) / dt;
				float m0 = a.outTangent * dt, m1 = b.inTangent * dt;
				if (float.IsInfinity(m0) || float.IsInfinity(m1)) return a.value;
				float t2 = t * t, t3 = t2 * t;
				return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * m0 + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * m1;
			}
			return m_keys[n - 1].value;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
		}

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
		}
	}

	public sealed class AnimationClip : Object
	{
		public AnimationClip() { }
		public float length { get; set; } = 1f;
		public float frameRate { get; set; } = 60f;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; } = true;
		public Bounds localBounds { get; set; }
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
		public void ClearCurves() { }
		public void AddEvent(AnimationEvent evt) { }
	}

	public sealed class AnimationEvent
	{
		public string functionName { get; set; }
		public float time { get; set; }
		public float floatParameter { get; set; }
		public int intParameter { get; set; }
		public string stringParameter { get; set; }
		public Object objectReferenceParameter { get; set; }
	}

	public sealed class AnimationState
	{
		internal bool m_playing;
		public string name { get; set; }
		public AnimationClip clip { get; set; }
		public bool enabled { get { return m_playing; } set { m_playing = value; } }
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public float weight { get; set; } = 1f;
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationBlendMode blendMode { get; set; }
		public float length { get { return clip != null ? clip.length : 1f; } }
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
		public float normalizedSpeed { get { return length > 0f ? speed / length : 0f; } set { speed = value * length; } }
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
		public void RemoveMixingTransform(Transform mix) { }

		internal bool Loops(WrapMode fallback)
		{
			WrapMode w = wrapMode == WrapMode.Default ? (clip != null && clip.wrapMode != WrapMode.Default ? clip.wrapMode : fallback) : wrapMode;
			return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever;
		}
	}

	public sealed class Animation : Behaviour, IEnumerable, IEngineTicked
	{
		Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();

		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public bool animatePhysics { get; set; }
		public AnimationCullingType cullingType { get; set; }
		public Bounds localBounds { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				return name != null && m_states.TryGetValue(name, out s) ? s : null;
			}
		}

		AnimationState State(string name)
		{
			AnimationState s;
			if (!m_states.TryGetValue(name, out s))
			{
				s = new AnimationState();
				s.name = name;
				if (clip != null && clip.name == name) s.clip = clip;
				m_states[name] = s;
			}
			return s;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = State(newName);
			s.clip = clip;
		}
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame) { AddClip(clip, newName); }
		public void RemoveClip(string clipName) { m_states.Remove(clipName); }
		public void RemoveClip(AnimationClip clip)
		{
			foreach (KeyValuePair<string, AnimationState> kv in new List<KeyValuePair<string, AnimationState>>(m_states))
				if (kv.Value.clip == clip) m_states.Remove(kv.Key);
		}
		public int GetClipCount() { return m_states.Count; }
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_states.Values) if (s.m_playing) return true;
				return false;
			}
		}

		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.m_playing; }

		public bool Play() { return clip != null && Play(clip.name, PlayMode.StopSameLayer); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			if (animation == null) return false;
			AnimationState st = State(animation);
			foreach (AnimationState s in m_states.Values)
				if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) { s.m_playing = false; s.time = 0f; }
			st.m_playing = true;
			st.time = 0f;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
		public void Blend(string animation) { State(animation).m_playing = true; }
		public void Blend(string animation, float targetWeight) { Blend(animation); }
		public void Blend(string animation, float targetWeight, float fadeLength) { Blend(animation); }
		public AnimationState PlayQueued(string animation) { Play(animation); return State(animation); }
		public AnimationState PlayQueued(string animation, QueueMode queue) { Play(animation); return State(animation); }
		public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode) { Play(animation, mode); return State(animation); }
		public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { return PlayQueued(animation); }

		public void Stop() { foreach (AnimationState s in m_states.Values) { s.m_playing = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.m_playing = false; s.time = 0f; } }
		public void Rewind() { foreach (AnimationState s in m_states.Values) s.time = 0f; }
		public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }
		public void Sample() { }
		public void SyncLayer(int layer) { }

		public IEnumerator GetEnumerator() { return new List<AnimationState>(m_states.Values).GetEnumerator(); }

		void IEngineTicked.EngineTick()
		{
			float dt = Time.deltaTime;
			foreach (AnimationState s in m_states.Values)
			{
				if (!s.m_playing) continue;
				s.time += dt * s.speed;
				if (!s.Loops(wrapMode) && s.time >= s.length)
				{
					s.m_playing = false;
					s.time = 0f;
				}
			}
		}

		internal override void OnEngineActivated()
		{
			if (m_enabled && playAutomatically && clip != null) Play();
		}

		internal override void OnCloned(Component original, Dictionary<Object, Object> map)
		{
			Animation o = (Animation)original;
			m_states = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> kv in o.m_states)
			{
				AnimationState s = new AnimationState();
				s.name = kv.Value.name;
				s.clip = kv.Value.clip;
				s.speed = kv.Value.speed;
				s.weight = kv.Value.weight;
				s.layer = kv.Value.layer;
				s.wrapMode = kv.Value.wrapMode;
				m_states[kv.Key] = s;
			}
		}
	}
}
