// Stand-in for the engine (UnityEngine.Animation, AnimationState, AnimationClip): which clip plays,
// its time and speed on simulated time, and when it ends. The clips came with the
// scene, which is missing: a state asked for by name is made blank (a clip of length 0) unless a
// clip of that name was added. Nothing is moved.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public AnimationClip() { name = ""; }

		public float length { get; set; }
	}

	public sealed class AnimationState
	{
		bool playing;
		float timeAt, clockAt, speedField = 1f;

		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public float length { get { return clip != null ? clip.length : 0f; } }

		// Time runs with game time at the state's speed while it plays; the clip stops (and rewinds)
		// at its end.
		void Settle()
		{
			if (!playing) return;
			float t = timeAt + (Time.time - clockAt) * speedField;
			timeAt = t;
			clockAt = Time.time;
			if ((speedField >= 0f && t >= length) || (speedField < 0f && t <= 0f)) { playing = false; timeAt = 0f; }
		}

		public float speed { get { return speedField; } set { Settle(); speedField = value; } }
		public float time
		{
			get { Settle(); return timeAt; }
			set { Settle(); timeAt = value; clockAt = Time.time; }
		}

		internal void Start() { Settle(); if (!playing) { playing = true; clockAt = Time.time; Settle(); } }
		internal void Stop() { playing = false; timeAt = 0f; }
		internal bool Playing { get { Settle(); return playing; } }
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		AnimationClip clipField;

		// The default clip: a blank one where the scene gave none.
		public AnimationClip clip
		{
			get { return clipField ?? (clipField = new AnimationClip { name = gameObject != null ? gameObject.name : "" }); }
			set { clipField = value; }
		}

		public AnimationState this[string name] { get { return State(name); } }

		AnimationState State(string name)
		{
			AnimationState s = states.FirstOrDefault(x => x.name == name);
			if (s == null)
			{
				AnimationClip c = clipField != null && clipField.name == name ? clipField : new AnimationClip { name = name };
				s = new AnimationState { name = name, clip = c };
				states.Add(s);
			}
			return s;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(x => x.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip });
		}

		public bool isPlaying { get { return states.Any(s => s.Playing); } }
		public bool IsPlaying(string name) { return states.Any(s => s.name == name && s.Playing); }

		public bool Play() { return Play(clip.name); }
		public bool Play(string animation)
		{
			AnimationState s = State(animation);
			foreach (AnimationState o in states) if (o != s) o.Stop();
			s.Start();
			return true;
		}
		public void Stop() { foreach (AnimationState s in states) s.Stop(); }
		public void Stop(string name) { foreach (AnimationState s in states.Where(x => x.name == name)) s.Stop(); }
		public void Rewind() { foreach (AnimationState s in states) s.time = 0f; }

		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
	}
}
