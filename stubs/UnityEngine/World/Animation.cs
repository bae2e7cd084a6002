// Stand-in for UnityEngine's legacy Animation, AnimationState, AnimationClip and AnimationEvent (headless: clips have a length and events, no curves).
using System.Collections.Generic;

namespace UnityEngine {
	public enum WrapMode { Default, Once, Loop, ClampForever }

	public class AnimationEvent {
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object {
		List<AnimationEvent> eventList = new List<AnimationEvent>();
		/// No curves here: the player gives each clip its length.
		public float length { get; set; }
		public WrapMode wrapMode;
		public AnimationEvent[] events { get { return eventList.ToArray(); } }
		public void AddEvent(AnimationEvent evt) { eventList.Add(evt); }
	}

	public class AnimationState {
		internal bool playing;
		public string name;
		public AnimationClip clip;
		public float time, speed = 1f;
		public WrapMode wrapMode;
		public float length { get { return clip.length; } }
		public static implicit operator bool(AnimationState s) { return s != null; }
	}

	/// Time advances with speed after the scripts' Update; a Once clip stops at its end (or at 0 backwards), Loop wraps, ClampForever holds. Events are sent as their time is passed.
	public class Animation : MonoBehaviour {
		List<AnimationState> statesValue = new List<AnimationState>();
		int statesOwner;
		string[] queue = new string[0];
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;

		static Animation() { Engine.executionOrder[typeof(Animation)] = 100000; }

		/// Per instance: a copy made by Instantiate gets its own states.
		List<AnimationState> states {
			get {
				if (statesOwner != GetInstanceID()) {
					statesValue = statesValue.ConvertAll(s => new AnimationState { name = s.name, clip = s.clip, speed = s.speed, wrapMode = s.wrapMode });
					statesOwner = GetInstanceID();
				}
				return statesValue;
			}
		}

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public void AddClip(AnimationClip clip, string newName) {
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode });
		}
		public AnimationClip GetClip(string name) { return this[name]?.clip; }

		public bool isPlaying { get { return states.Exists(s => s.playing); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation) {
			queue = new string[0];
			return Begin(animation);
		}
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void PlayQueued(string animation) {
			if (this[animation] == null) return;
			string[] q = new string[queue.Length + 1];
			queue.CopyTo(q, 0);
			q[queue.Length] = animation;
			queue = q;
			Next();
		}
		public void Stop() {
			queue = new string[0];
			foreach (AnimationState s in states) Halt(s);
		}

		bool Begin(string name) {
			AnimationState state = this[name];
			if (state == null) return false;
			foreach (AnimationState s in states) {
				if (s != state) Halt(s);
			}
			state.playing = true;
			return true;
		}
		static void Halt(AnimationState s) {
			s.playing = false;
			s.time = 0f;
		}
		void Next() {
			if (isPlaying || queue.Length == 0) return;
			string name = queue[0];
			queue = queue[1..];
			Begin(name);
		}

		void Awake() {
			if (playAutomatically) Play();
		}

		void Update() {
			foreach (AnimationState s in states.ToArray()) {
				if (!s.playing || s.speed == 0f) continue;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				float from = s.time, to = from + s.speed * Time.deltaTime, len = s.length;
				bool ends = (mode == WrapMode.Once || mode == WrapMode.Default) && (s.speed > 0f ? to >= len : to <= 0f);
				if (mode == WrapMode.ClampForever || ends) to = Mathf.Clamp(to, 0f, len);
				s.time = to;
				Fire(s, from, to, mode, ends);
				if (ends && s.playing && s.time == to) Halt(s);
			}
			Next();
		}

		/// Sends each event whose time lies in [from, to) (or (to, from] backwards; the end included when the clip ends), repeating per cycle for Loop.
		void Fire(AnimationState s, float from, float to, WrapMode mode, bool ends) {
			float len = s.length, lo = Mathf.Min(from, to), hi = Mathf.Max(from, to);
			float period = len > 0f && mode == WrapMode.Loop ? len : 0f;
			foreach (AnimationEvent e in s.clip.events) {
				float t = e.time;
				if (period > 0f) t += (float)System.Math.Ceiling((lo - t) / period) * period;
				for (; t <= hi; t += period) {
					bool inside = to >= from ? t < hi || ends : t > lo || ends;
					if (inside && t >= lo) gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
					if (period <= 0f) break;
				}
			}
		}
	}
}
