// Stand-in for HOTween's HOTween, Tweener, Sequence, TweenParms, SequenceParms and EaseType (headless, simulated time).
using System.Collections.Generic;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using UnityEngine;

namespace Holoville.HOTween {
	/// <summary>
	/// Only these ten of HOTween's ease types exist in this stub; HOTween itself offers many more.
	/// </summary>
	public enum EaseType { Linear, EaseOutQuad, EaseInSine, EaseInOutSine, EaseInCubic, EaseOutCubic, EaseOutQuint, EaseInExpo, EaseInBack, EaseOutBack }

	public static class HOTween {
		static readonly List<ABSTweenComponent> tweens = new List<ABSTweenComponent>();
		internal static readonly List<Tweener> running = new List<Tweener>();
		static GameObject instance;
		static bool overwriteAllowed = true, overwriteOn, logOverwrites;

		/// The HOTween object's Update advances every tween by the frame's deltaTime.
		class Runner : MonoBehaviour {
			void Update() {
				foreach (ABSTweenComponent tween in tweens.ToArray()) {
					float dt = Time.deltaTime;
					if (tween.playing && tween.Advance(ref dt)) tweens.Remove(tween);
				}
			}
		}

		/// <summary>
		/// permanentInstance and renameInstanceToCountTweens are ignored here, and the object is
		/// always kept across loads, whereas in HOTween permanentInstance decides whether the
		/// instance survives a level load.
		/// </summary>
		public static void Init(bool permanentInstance, bool renameInstanceToCountTweens, bool allowOverwriteManager) {
			overwriteAllowed = allowOverwriteManager;
			Add(null);
		}

		public static void EnableOverwriteManager(bool logWarnings) {
			overwriteOn = overwriteAllowed;
			logOverwrites = logWarnings;
		}

		public static Tweener To(object target, float duration, TweenParms parms) {
			Tweener tweener = new Tweener(target, duration, parms);
			Add(tweener);
			return tweener;
		}

		internal static void Add(ABSTweenComponent tween) {
			if (!instance) {
				tweens.Clear();
				running.Clear();
				instance = new GameObject("HOTween");
				Object.DontDestroyOnLoad(instance);
				instance.AddComponent<Runner>();
			}
			if (tween != null) tweens.Add(tween);
		}
		internal static void Remove(ABSTweenComponent tween) { tweens.Remove(tween); }

		/// With the overwrite manager on, a starting tweener takes its properties away from running tweeners of the same target; one left with none is killed.
		internal static void Overwrite(Tweener starting) {
			if (!overwriteOn) return;
			foreach (Tweener other in running.ToArray()) {
				if (other == starting || other.target != starting.target) continue;
				if (other.plugins.RemoveAll(p => starting.plugins.Exists(s => s.propName == p.propName)) == 0) continue;
				if (logOverwrites) Debug.LogWarning("HOTween: a tween of " + starting.target + " overwrote another");
				if (other.plugins.Count == 0) other.killed = true;
			}
		}

		internal static float Ease(EaseType ease, float t) {
			const float s = 1.70158f;
			switch (ease) {
				case EaseType.EaseOutQuad: return t * (2f - t);
				case EaseType.EaseInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
				case EaseType.EaseInOutSine: return (1f - Mathf.Cos(t * Mathf.PI)) / 2f;
				case EaseType.EaseInCubic: return t * t * t;
				case EaseType.EaseOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
				case EaseType.EaseOutQuint: return 1f - System.MathF.Pow(1f - t, 5f);
				case EaseType.EaseInExpo: return t <= 0f ? 0f : System.MathF.Pow(2f, 10f * (t - 1f));
				case EaseType.EaseInBack: return t * t * ((s + 1f) * t - s);
				case EaseType.EaseOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
				default: return t;
			}
		}
	}

	public class TweenParms {
		internal readonly List<ABSTweenPlugin> plugins = new List<ABSTweenPlugin>();
		internal EaseType ease = EaseType.EaseOutQuad;
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop(string propName, object endValue) { return Prop(propName, endValue, false); }
		public TweenParms Prop(string propName, object endValue, bool isRelative) {
			plugins.Add(new ABSTweenPlugin(propName, endValue, isRelative));
			return this;
		}
		public TweenParms Ease(EaseType easeType) {
			ease = easeType;
			return this;
		}
		public TweenParms OnComplete(TweenDelegate.TweenCallback function) {
			onComplete = function;
			return this;
		}
	}

	public class Tweener : ABSTweenComponent {
		internal readonly object target;
		internal readonly List<ABSTweenPlugin> plugins;
		readonly float time;
		readonly EaseType ease;
		float elapsed;
		bool started;
		internal bool killed;

		internal Tweener(object target, float duration, TweenParms parms) {
			this.target = target;
			time = duration;
			plugins = new List<ABSTweenPlugin>(parms.plugins);
			ease = parms.ease;
			onComplete = parms.onComplete;
		}

		internal override bool Advance(ref float dt) {
			if (killed || (target is Object o && !o)) {
				HOTween.running.Remove(this);
				return true;
			}
			if (!started) {
				started = true;
				plugins.RemoveAll(p => !p.Startup(target));
				HOTween.Overwrite(this);
				HOTween.running.Add(this);
			}
			elapsed += dt;
			bool done = elapsed >= time;
			dt = done ? elapsed - time : 0f;
			float factor = done ? 1f : HOTween.Ease(ease, elapsed / time);
			foreach (ABSTweenPlugin p in plugins) p.Apply(target, factor);
			if (!done) return false;
			HOTween.running.Remove(this);
			return Complete();
		}
	}

	public class SequenceParms { }

	/// Plays its appended tweens one after another; created paused, started by Play.
	public class Sequence : ABSTweenComponent {
		readonly List<ABSTweenComponent> items = new List<ABSTweenComponent>();
		int current;

		/// <summary>
		/// parms is ignored in this stub, so none of HOTween's sequence settings, such as loops or
		/// callbacks, are applied.
		/// </summary>
		public Sequence(SequenceParms parms) {
			playing = false;
			HOTween.Add(this);
		}

		public void Append(ABSTweenComponent tween) {
			HOTween.Remove(tween);
			items.Add(tween);
		}

		internal override bool Advance(ref float dt) {
			for (; current < items.Count; current++) {
				if (!items[current].Advance(ref dt)) return false;
			}
			return Complete();
		}
	}
}
