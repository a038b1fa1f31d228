// Stands in for the Unity engine (headless): particle components as state only (legacy
// ParticleEmitter/ParticleAnimator/ParticleRenderer, and ParticleSystem with play state). No
// particles are simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ParticleSystemSimulationSpace { Local = 0, World = 1 }
	public enum ParticleRenderMode { Billboard = 0, Stretch = 3, SortedBillboard = 2, HorizontalBillboard = 4, VerticalBillboard = 5 }

	public struct Particle
	{
		public Vector3 position { get; set; }
		public Vector3 velocity { get; set; }
		public float energy { get; set; }
		public float startEnergy { get; set; }
		public float size { get; set; }
		public float rotation { get; set; }
		public float angularVelocity { get; set; }
		public Color color { get; set; }
	}

	public class ParticleEmitter : Component
	{
		internal bool m_enabled = true;
		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
		public bool emit { get; set; } = true;
		public float minSize { get; set; } = 0.1f;
		public float maxSize { get; set; } = 0.1f;
		public float minEnergy { get; set; } = 3f;
		public float maxEnergy { get; set; } = 3f;
		public float minEmission { get; set; } = 50f;
		public float maxEmission { get; set; } = 50f;
		public float emitterVelocityScale { get; set; } = 0.05f;
		public Vector3 worldVelocity { get; set; }
		public Vector3 localVelocity { get; set; }
		public Vector3 rndVelocity { get; set; }
		public bool useWorldSpace { get; set; }
		public bool rndRotation { get; set; }
		public float angularVelocity { get; set; }
		public float rndAngularVelocity { get; set; }
		public int particleCount { get { return 0; } }
		public Particle[] particles { get { return new Particle[0]; } set { } }
		public void ClearParticles() { }
		public void Emit() { }
		public void Emit(int count) { }
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) { }
		public void Simulate(float deltaTime) { }
	}

	public sealed class EllipsoidParticleEmitter : ParticleEmitter
	{
		public Vector3 ellipsoid { get; set; } = Vector3.one;
		public float minEmitterRange { get; set; }
	}

	public sealed class MeshParticleEmitter : ParticleEmitter
	{
		public Mesh mesh { get; set; }
	}

	public sealed class ParticleAnimator : Component
	{
		public bool doesAnimateColor { get; set; } = true;
		public Vector3 worldRotationAxis { get; set; }
		public Vector3 localRotationAxis { get; set; }
		public float sizeGrow { get; set; }
		public Vector3 rndForce { get; set; }
		public Vector3 force { get; set; }
		public float damping { get; set; } = 1f;
		public bool autodestruct { get; set; }
		public Color[] colorAnimation { get; set; } = new Color[5];
	}

	public sealed class ParticleRenderer : Renderer
	{
		public ParticleRenderMode particleRenderMode { get; set; }
		public float lengthScale { get; set; } = 2f;
		public float velocityScale { get; set; }
		public float cameraVelocityScale { get; set; }
		public float maxParticleSize { get; set; } = 0.25f;
	}

	public sealed class ParticleSystemRenderer : Renderer { }

	public sealed class ParticleSystem : Component
	{
		bool m_playing;
		bool m_paused;
		float m_startTime;

		public bool playOnAwake { get; set; } = true;
		public bool loop { get; set; } = true;
		public float duration { get; set; } = 5f;
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public float startDelay { get; set; }
		public float startLifetime { get; set; } = 5f;
		public float startSpeed { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public float startRotation { get; set; }
		public Color startColor { get; set; } = Color.white;
		public float gravityModifier { get; set; }
		public float playbackSpeed { get; set; } = 1f;
		public int maxParticles { get; set; } = 1000;
		public ParticleSystemSimulationSpace simulationSpace { get; set; }
		public int particleCount { get { return 0; } }
		public uint randomSeed { get; set; }

		float Elapsed { get { return Time.time - m_startTime; } }

		public bool isPlaying { get { return m_playing && !m_paused && (loop || Elapsed < duration); } }
		public bool isPaused { get { return m_paused; } }
		public bool isStopped { get { return !isPlaying && !m_paused; } }
		public float time { get { return m_playing ? (loop ? Elapsed % Math.Max(duration, 1e-6f) : Math.Min(Elapsed, duration)) : 0f; } set { m_startTime = Time.time - value; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			m_playing = true;
			m_paused = false;
			m_startTime = Time.time;
			if (withChildren) foreach (ParticleSystem ps in Children()) ps.Play(false);
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren)
		{
			m_playing = false;
			m_paused = false;
			if (withChildren) foreach (ParticleSystem ps in Children()) ps.Stop(false);
		}
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren)
		{
			if (m_playing) m_paused = true;
			if (withChildren) foreach (ParticleSystem ps in Children()) ps.Pause(false);
		}
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Emit(int count) { }
		public void Simulate(float t) { }
		public void Simulate(float t, bool withChildren) { }
		public void Simulate(float t, bool withChildren, bool restart) { }
		public bool IsAlive() { return isPlaying; }
		public bool IsAlive(bool withChildren) { return isPlaying; }
		public int GetParticles(Particle[] particles) { return 0; }
		public void SetParticles(Particle[] particles, int size) { }

		IEnumerable<ParticleSystem> Children()
		{
			List<ParticleSystem> r = new List<ParticleSystem>();
			foreach (ParticleSystem ps in gameObject.GetComponentsInChildren<ParticleSystem>(true))
				if (!ReferenceEquals(ps, this)) r.Add(ps);
			return r;
		}

		internal override void OnEngineActivated() { if (playOnAwake) Play(false); }
		internal override void OnEngineDeactivated() { m_playing = false; m_paused = false; }
		internal override void OnCloned(Component original, Dictionary<Object, Object> map) { m_playing = false; m_paused = false; }
	}
}
