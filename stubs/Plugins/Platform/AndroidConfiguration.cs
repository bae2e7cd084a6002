// Stand-in for the Android configuration plug-in: string values from the app's configuration (headless).
using System.Collections.Generic;

public static class AndroidConfiguration {
	/// The app's configuration; the player fills it.
	public static Dictionary<string, string> values = new Dictionary<string, string>();

	public static string GetString(string key, string defaultValue) {
		string value;
		return values.TryGetValue(key, out value) ? value : defaultValue;
	}
}
