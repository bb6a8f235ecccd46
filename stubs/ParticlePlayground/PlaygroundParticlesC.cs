// Stand-in for Particle Playground's PlaygroundParticlesC: the particle system component, of which the scripts only switch emission on and off.
using UnityEngine;

namespace ParticlePlayground
{
	public class PlaygroundParticlesC : MonoBehaviour
	{
		// Whether the system emits new particles.
		public bool emit = true;
	}
}
