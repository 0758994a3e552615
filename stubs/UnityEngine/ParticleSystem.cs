// Stand-in for the engine (UnityEngine.ParticleSystem): a plain holder of an effect's settings. No
// particle is made.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public float emissionRate { get; set; }
		public float duration { get; set; }

		public void Play() { }
	}
}
