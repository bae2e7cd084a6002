// Stand-in for UnityEngine's Time, Application, Debug and Input (headless engine stand-in).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	public enum KeyCode { None, Escape, Space, Return, Menu }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static class Time {
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get { return time - timeSinceLevelLoadStart; } }
		internal static float timeSinceLevelLoadStart;

		internal static void Advance(float dt) {
			deltaTime = dt;
			time += deltaTime;
			// realtimeSinceStartup advances with the simulated frames here, not with the wall
			// clock as in Unity.
			realtimeSinceStartup += dt;
		}
		internal static void Reset() {
			deltaTime = 0f;
			time = 0f;
			realtimeSinceStartup = 0f;
			timeSinceLevelLoadStart = 0f;
		}
	}

	public static class Application {
		/// <summary>
		/// A plain settable field that defaults to Android, unlike Unity, where platform is
		/// read-only and reports the device the game runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Engine.RequestLevel(name, null); }
		public static AsyncOperation LoadLevelAsync(int index) {
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLevel(index, op);
			return op;
		}
		public static AsyncOperation LoadLevelAsync(string name) {
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLevel(name, op);
			return op;
		}
		public static void Quit() { Engine.Quit(); }
	}

	public static class Debug {
		public static Action<string> output = Console.WriteLine;
		public static void Log(object message) { output(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Warnings and errors go to the same output as plain logs, with no level attached, unlike
		/// Unity's console, which marks each level apart.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		static HashSet<KeyCode> fedKeys = new HashSet<KeyCode>(), downKeys = new HashSet<KeyCode>();
		static Dictionary<int, Touch> fedTouches = new Dictionary<int, Touch>();
		static List<Touch> frameTouches = new List<Touch>();

		/// The player presses a key: GetKeyDown sees it during the next frame.
		public static void FeedKey(KeyCode key) { fedKeys.Add(key); }
		/// The player puts a finger at a screen point (down or moved), or lifts it (up).
		public static void FeedTouch(int fingerId, Vector2 position, bool up) {
			Touch t;
			bool known = fedTouches.TryGetValue(fingerId, out t);
			t.fingerId = fingerId;
			t.phase = up ? TouchPhase.Ended : !known ? TouchPhase.Began : (position == t.position ? TouchPhase.Stationary : TouchPhase.Moved);
			t.deltaPosition = known ? position - t.position : Vector2.zero;
			t.position = position;
			fedTouches[fingerId] = t;
		}

		internal static void BeginFrame() {
			downKeys = fedKeys;
			fedKeys = new HashSet<KeyCode>();
			frameTouches = new List<Touch>(fedTouches.Values);
			foreach (Touch t in frameTouches) {
				Touch next = t;
				if (t.phase == TouchPhase.Ended) {
					fedTouches.Remove(t.fingerId);
					continue;
				}
				next.phase = TouchPhase.Stationary;
				next.deltaPosition = Vector2.zero;
				fedTouches[t.fingerId] = next;
			}
		}
		internal static void Reset() {
			fedKeys.Clear();
			downKeys.Clear();
			fedTouches.Clear();
			frameTouches.Clear();
		}

		public static bool GetKeyDown(KeyCode key) { return downKeys.Contains(key); }
		public static Touch[] touches { get { return frameTouches.ToArray(); } }
	}
}
