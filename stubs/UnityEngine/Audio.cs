// Stand-in for the engine (UnityEngine.AudioSource, AudioClip): plain holders of what
// is playing, at what volume, on simulated time. No sound is made.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		AudioClip() { name = ""; }

		public float length { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		bool playing, paused;
		float startedAt;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		// Playing from Play until Stop or Pause, or until a clip that does not loop has run its length.
		public bool isPlaying
		{
			get { return playing && !paused && (loop || clip == null || clip.length <= 0f || Time.time - startedAt < clip.length); }
		}

		public void Play() { playing = true; paused = false; startedAt = Time.time; }
		public void Pause() { if (isPlaying) paused = true; }
		public void PlayOneShot(AudioClip clip) { }
	}
}
