// Stand-in for the app rating plug-in: prints what it was asked, shows nothing (headless).
using UnityEngine;

public static class AppRater {
	public static void ShowAfterDelay(float delay, int minDays, int minLaunches) {
		Debug.Log("AppRater.ShowAfterDelay(" + delay + ", " + minDays + ", " + minLaunches + ")");
	}
}
