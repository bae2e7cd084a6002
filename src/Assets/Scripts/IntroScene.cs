/*
 * Registers three toggle settings with AndroidSettings and logs the memory sizes. On screens wider
 * or taller than 1000 px with enough memory, it enables 2x anti-aliasing.
 */
using UnityEngine;

public class IntroScene : MonoBehaviour {

	/// <summary>
	/// These keys match the PlayerPrefs keys that MenuScene and ForParentsButton read.
	/// </summary>
	AndroidSettings.ToggleSetting Music = new AndroidSettings.ToggleSetting ("music_enabled", true);
	AndroidSettings.ToggleSetting Photo = new AndroidSettings.ToggleSetting ("save_snapshots_enabled", true);
	AndroidSettings.ToggleSetting ForParents = new AndroidSettings.ToggleSetting ("for_parents_enabled", true);

	void Awake () {
		AndroidSettings.RegisterSetting(Music);
		AndroidSettings.RegisterSetting(Photo);
		AndroidSettings.RegisterSetting(ForParents);
		Debug.Log("\nSystem Memory: " + SystemInfo.systemMemorySize + "\nGraphics Memory: " + SystemInfo.graphicsMemorySize);
		// Matching device models never get anti-aliasing.
		if (SystemInfo.deviceModel.Contains("KFTT")) {
		} else {
			if(Screen.height > 1000 || Screen.width > 1000) {
				// System plus graphics memory, in megabytes, must exceed 700; for example, 512 +
				// 256 = 768 qualifies.
				if(SystemInfo.graphicsMemorySize + SystemInfo.systemMemorySize > 700) {
					QualitySettings.antiAliasing = 2;
				}
			}
		}
	}

}
