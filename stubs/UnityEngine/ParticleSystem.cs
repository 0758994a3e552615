// Stand-in for the engine (UnityEngine.ParticleSystem): a plain holder of an effect's settings and
// whether it plays, on simulated time. No particle is made.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		bool playing;
		float startedAt;

		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public float duration { get; set; } = 5f;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float playbackSpeed { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public int particleCount { get { return 0; } }
		public float time { get { return playing ? Time.time - startedAt : 0f; } }
		// Playing from Play until Stop, or until its duration has run where it does not loop.
		public bool isPlaying { get { return playing && (loop || Time.time - startedAt < duration); } }
		public bool isStopped { get { return !isPlaying; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			playing = true;
			startedAt = Time.time;
			if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) p.Play(false);
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren)
		{
			playing = false;
			if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) p.Stop(false);
		}
		public void Pause() { playing = false; }
		public void Clear() { }
		public void Emit(int count) { }
	}
}
