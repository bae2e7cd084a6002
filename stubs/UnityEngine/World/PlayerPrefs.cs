// Stand-in for UnityEngine's PlayerPrefs: ints, floats and strings kept in a text file under the home folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class PlayerPrefs {
		static string folderValue = Environment.GetEnvironmentVariable("PLAYERPREFS_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-standin");
		static Dictionary<string, object> prefs;

		/// Folder of PlayerPrefs.txt (environment variable PLAYERPREFS_DIR, else ~/.unity-standin); setting it reloads from there.
		public static string folder {
			get { return folderValue; }
			set {
				folderValue = value;
				prefs = null;
			}
		}
		static string FilePath { get { return Path.Combine(folderValue, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Prefs {
			get {
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) return prefs;
				foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8)) {
					string[] f = line.Split('\t');
					if (f.Length != 3) continue;
					string key = Unescape(f[1]), value = Unescape(f[2]);
					prefs[key] = f[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture) : f[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
				}
				return prefs;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s) {
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) {
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				b.Append(c);
			}
			return b.ToString();
		}

		static void Set(string key, object value) {
			Prefs[key] = value;
			// Unity keeps changes in memory until Save is called or the application quits, but
			// this stub rewrites the whole file on every set.
			Save();
		}
		static T Get<T>(string key, T defaultValue) {
			object value;
			return Prefs.TryGetValue(key, out value) && value is T t ? t : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

		public static void Save() {
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> p in Prefs) {
				string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
				string value = p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
				b.Append(type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			Directory.CreateDirectory(folderValue);
			File.WriteAllText(FilePath, b.ToString(), Encoding.UTF8);
		}
	}
}
