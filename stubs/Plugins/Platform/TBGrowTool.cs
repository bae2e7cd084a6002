// Stand-in for the TBGrowTool analytics plug-in: records and prints what it was asked, sends nothing (headless).
using System.Collections.Generic;
using UnityEngine;

public static class TBGrowTool {
	public static List<string> requests = new List<string>();

	public static void Init(string token, string userId, string appName) {
		string request = "TBGrowTool.Init(" + token + ", " + userId + ", " + appName + ")";
		requests.Add(request);
		Debug.Log(request);
	}
}
