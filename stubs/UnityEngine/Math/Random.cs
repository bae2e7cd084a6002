// Stand-in for UnityEngine's Random (headless engine stand-in).

namespace UnityEngine {
	// One generator with a fixed seed, so that runs repeat exactly.
	public static class Random {
		static System.Random generator = new System.Random(12345);

		public static int seed { set { generator = new System.Random(value); } }

		// 0..1, both ends included.
		public static float value {
			get { return generator.Next(0, (1 << 24) + 1) / (float)(1 << 24); }
		}

		// max is excluded (min is returned when they are equal).
		public static int Range(int min, int max) {
			if (min == max) return min;
			if (min < max) return (int)(min + (long)(generator.NextDouble() * ((long)max - min)));
			return (int)(min - (long)(generator.NextDouble() * ((long)min - max)));
		}

		// min and max are both included.
		public static float Range(float min, float max) {
			return min + (max - min) * value;
		}
	}
}
