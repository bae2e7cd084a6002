// Stand-in for the Android configuration plug-in: no app configuration here, so every key gives its default (headless).

public static class AndroidConfiguration {
	public static string GetString(string key, string defaultValue) { return defaultValue; }
}
