// Stand-in for the Android in-app browser plug-in: prints the address and opens nothing (headless).
using UnityEngine;

public static class AndroidBrowser {
	public static string lastURL;

	public static void OpenURL(string url) {
		lastURL = url;
		Debug.Log("AndroidBrowser.OpenURL: " + url);
	}
}
