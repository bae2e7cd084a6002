// Stand-in for the TBGrowTool analytics plug-in: prints what it was asked, sends nothing (headless).
using UnityEngine;

public static class TBGrowTool {
	public static void Init(string token, string userId, string appName) {
		Debug.Log("TBGrowTool.Init(" + token + ", " + userId + ", " + appName + ")");
	}
}
