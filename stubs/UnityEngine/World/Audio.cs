// Stand-in for UnityEngine's AudioSource and AudioClip (headless: nothing is heard; what was played is kept).
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
		public float length { get; private set; }

		/// A silent clip of lengthSamples / frequency seconds.
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		/// Every clip started by Play or PlayOneShot, in order.
		public List<AudioClip> played = new List<AudioClip>();

		public void Play() {
			if (clip != null) played.Add(clip);
		}
		public void PlayOneShot(AudioClip clip) {
			if (clip != null) played.Add(clip);
		}

		protected internal override Object CloneObject() {
			AudioSource copy = (AudioSource)base.CloneObject();
			copy.played = new List<AudioClip>();
			return copy;
		}
	}
}
