// Placeholder art and prefabs registered for Resources.Load: blank textures, silent clips, animation clips with a length and no curves.
using UnityEngine;

namespace Player {
	public static class Assets {
		public static void Register() { }
		public static AudioClip Clip(string name) { return Resources.Load(name, typeof(AudioClip)) as AudioClip; }
	}
}
