using UnityEngine;

namespace Player {
	public static partial class Scenes {
		public static void AnimationMaker() { }
	}
}
