// Stand-in for HOTween's core types ABSTweenComponent and TweenDelegate (headless).
namespace Holoville.HOTween.Core {
	public static class TweenDelegate {
		public delegate void TweenCallback();
	}

	/// What Tweener and Sequence share: play state, completion callback, advancing in simulated time.
	public abstract class ABSTweenComponent {
		internal bool playing = true;
		internal TweenDelegate.TweenCallback onComplete;

		public void Play() { playing = true; }

		/// Advances by dt seconds; returns true when finished, leaving in dt the time not used.
		internal abstract bool Advance(ref float dt);

		protected bool Complete() {
			if (onComplete != null) onComplete();
			return true;
		}
	}
}
