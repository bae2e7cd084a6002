// Stand-in for UnityEngine's Handheld (movie playback is printed), SystemInfo and QualitySettings (headless).
using System;

namespace UnityEngine {
	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	public static class Handheld {
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) {
			Debug.Log("PlayFullScreenMovie: " + path);
			return true;
		}
	}

	/// systemMemorySize is this machine's memory in MB; the other values are left at 0 and empty: no device reports them.
	public static class SystemInfo {
		public static int systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
		public static int graphicsMemorySize;
		public static string deviceModel = "";
		public static string deviceUniqueIdentifier = "";
	}

	public static class QualitySettings {
		public static int antiAliasing;
	}
}
