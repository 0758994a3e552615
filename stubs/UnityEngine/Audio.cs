// Stand-in for the engine (UnityEngine.AudioSource, AudioClip): plain holders of what
// is playing, at what volume, on simulated time. No sound is made.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		AudioClip() { name = ""; }

		public float length { get; internal set; }
		public int samples { get; internal set; }
		public int channels { get; internal set; } = 1;
		public int frequency { get; internal set; } = 44100;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = frequency == 0 ? 0f : (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		bool playing, paused;
		float startedAt, pausedAt;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		// Playing from Play until Stop or Pause, or until a clip that does not loop has run its length.
		public bool isPlaying
		{
			get { return playing && !paused && (loop || clip == null || clip.length <= 0f || Time.time - startedAt < clip.length); }
		}
		public float time { get { return isPlaying ? Time.time - startedAt : paused ? pausedAt - startedAt : 0f; } set { startedAt = Time.time - value; } }

		public void Play() { playing = true; paused = false; startedAt = Time.time; }
		public void Play(ulong delay) { Play(); }
		public void Stop() { playing = paused = false; }
		public void Pause() { if (isPlaying) { paused = true; pausedAt = Time.time; } }
		public void UnPause() { if (paused) { paused = false; startedAt += Time.time - pausedAt; } }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}
