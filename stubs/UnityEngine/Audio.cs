// Stands in for the Unity engine (headless): audio state only — AudioSource keeps its clip, volume,
// mute, loop and pitch; isPlaying is true after Play until Stop or, for a clip that does not loop,
// until the clip's length has passed (real time). AudioClip has a name and a length. No sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
	public enum AudioVelocityUpdateMode { Auto = 0, Fixed = 1, Dynamic = 2 }
	public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, MPEG = 13, OGGVORBIS = 14, WAV = 20 }

	public sealed class AudioClip : Object
	{
		internal AudioClip() { }

		public int samples { get; private set; }
		public int channels { get; private set; } = 1;
		public int frequency { get; private set; } = 44100;
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
		public bool isReadyToPlay { get { return true; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip c = new AudioClip();
			c.m_name = name ?? "";
			c.samples = Math.Max(0, lengthSamples);
			c.channels = Math.Max(1, channels);
			c.frequency = frequency;
			return c;
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return Create(name, lengthSamples, channels, frequency, false, stream);
		}

		public bool GetData(float[] data, int offsetSamples) { return true; }
		public bool SetData(float[] data, int offsetSamples) { return true; }
	}

	public sealed class AudioSource : Behaviour
	{
		bool m_playing;
		bool m_paused;
		float m_playStart;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool ignoreListenerVolume { get; set; }
		public bool ignoreListenerPause { get; set; }
		public bool bypassEffects { get; set; }
		public int priority { get; set; } = 128;
		public float panLevel { get; set; } = 1f;
		public float pan { get; set; }
		public float spread { get; set; }
		public float dopplerLevel { get; set; } = 1f;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }
		public AudioVelocityUpdateMode velocityUpdateMode { get; set; }

		public bool isPlaying
		{
			get
			{
				if (!m_playing || m_paused) return false;
				if (clip == null) return false;
				if (loop) return true;
				float p = Math.Abs(pitch) < 1e-6f ? 1e-6f : Math.Abs(pitch);
				return Time.realtimeSinceStartup - m_playStart < clip.length / p;
			}
		}

		public float time
		{
			get
			{
				if (!m_playing || clip == null) return 0f;
				float t = (Time.realtimeSinceStartup - m_playStart) * Math.Abs(pitch);
				return loop && clip.length > 0f ? t % clip.length : Math.Min(t, clip.length);
			}
			set { m_playStart = Time.realtimeSinceStartup - value / Math.Max(1e-6f, Math.Abs(pitch)); }
		}

		public void Play()
		{
			if (clip == null) return;
			m_playing = true;
			m_paused = false;
			m_playStart = Time.realtimeSinceStartup;
		}
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void PlayScheduled(double time) { Play(); }
		public void Stop() { m_playing = false; m_paused = false; }
		public void Pause() { if (m_playing) m_paused = true; }
		public void UnPause() { m_paused = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }

		internal override void OnEngineActivated()
		{
			if (m_enabled && playOnAwake && clip != null) Play();
		}

		internal override void OnEngineDeactivated() { Stop(); }

		internal override void OnEnabledChanged()
		{
			if ((object)m_gameObject == null || !m_gameObject.m_lifeActive) return;
			if (m_enabled) OnEngineActivated(); else Stop();
		}

		internal override void OnCloned(Component original, Dictionary<Object, Object> map)
		{
			m_playing = false;
			m_paused = false;
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
		public AudioVelocityUpdateMode velocityUpdateMode { get; set; }
	}
}
