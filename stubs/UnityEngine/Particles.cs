// Stands in for the Unity engine (headless): the legacy ParticleEmitter as state only (its emit
// flag). No particles are simulated.

namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
	}
}
