// Stand-in for the app rating plug-in: records and prints what it was asked, shows nothing (headless).
using System.Collections.Generic;
using UnityEngine;

public static class AppRater {
	public static List<string> requests = new List<string>();

	public static void ShowAfterDelay(float delay, int minDays, int minLaunches) {
		string request = "AppRater.ShowAfterDelay(" + delay + ", " + minDays + ", " + minLaunches + ")";
		requests.Add(request);
		Debug.Log(request);
	}
}
