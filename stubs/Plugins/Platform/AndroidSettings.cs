// Stand-in for the Android settings plug-in: toggle settings kept in PlayerPrefs as 1 or 0 (headless).
using System.Collections.Generic;
using UnityEngine;

public static class AndroidSettings {
	public class ToggleSetting {
		public string key;
		public bool defaultValue;
		public ToggleSetting(string key, bool defaultValue) {
			this.key = key;
			this.defaultValue = defaultValue;
		}
	}

	static Dictionary<string, ToggleSetting> settings = new Dictionary<string, ToggleSetting>();

	/// Lists the setting on the device's settings screen; it holds its default until changed.
	public static void RegisterSetting(ToggleSetting setting) {
		settings[setting.key] = setting;
		PlayerPrefs.SetInt(setting.key, PlayerPrefs.GetInt(setting.key, setting.defaultValue ? 1 : 0));
	}

	/// The device's settings screen: switches a registered setting on or off; false for an unknown key.
	public static bool Set(string key, bool on) {
		if (!settings.ContainsKey(key)) return false;
		PlayerPrefs.SetInt(key, on ? 1 : 0);
		return true;
	}
}
