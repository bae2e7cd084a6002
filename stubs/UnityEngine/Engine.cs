// Stand-in for Unity's player loop: scene objects, messages, the frame loop in simulated time, coroutines, Invoke and scene loading (headless engine stand-in).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForEndOfFrame : YieldInstruction { }
	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeTime;
		internal bool endOfFrame, done;
	}
	public class AsyncOperation : YieldInstruction {
		internal bool done;
		public bool isDone { get { return done; } }
	}

	public class Scene {
		public string name;
		public Action build;
		public Scene(string name, Action build) {
			this.name = name;
			this.build = build;
		}
	}

	/// The host's side of the engine: the player registers scenes and steps frames through it.
	public static class Engine {
		/// <summary>
		/// Every frame lasts exactly this long in simulated time, while Unity's frame times vary
		/// from frame to frame.
		/// </summary>
		public const float FrameTime = 0.02f;
		public static List<Scene> scenes = new List<Scene>();
		public static Dictionary<Type, int> executionOrder = new Dictionary<Type, int>();
		public static event Action<string> LevelLoaded;
		public static List<Exception> exceptions = new List<Exception>();
		public static bool quit;
		public static int frameCount;

		internal static bool creatingAssets, loadingScene;
		static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Invocation> invocations = new List<Invocation>();
		static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static List<Component> pendingStart = new List<Component>();
		static object pendingLevel;
		static List<AsyncOperation> pendingOperations = new List<AsyncOperation>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static HashSet<string> printedExceptions = new HashSet<string>();

		class Invocation {
			public MonoBehaviour owner;
			public string method;
			public float time;
		}

		/// Prefabs and other assets made inside this call stay out of the scene.
		public static T CreateAsset<T>(Func<T> make) {
			bool was = creatingAssets;
			creatingAssets = true;
			try {
				return make();
			} finally {
				creatingAssets = was;
			}
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static void Unregister(GameObject go) { objects.Remove(go); }
		internal static List<GameObject> AllObjects() { return objects.FindAll(g => !g.destroyed); }

		// Scenes

		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) go.DestroyNow();
			objects.Clear();
			coroutines.Clear();
			invocations.Clear();
			pendingDestroy.Clear();
			pendingStart.Clear();
			pendingLevel = null;
			pendingOperations.Clear();
			exceptions.Clear();
			quit = false;
			frameCount = 0;
			Time.Reset();
			Input.Reset();
		}

		public static void LoadScene(object level) {
			Scene scene = level is int i ? scenes[i] : scenes.Find(s => s.name == (string)level);
			if (scene == null) {
				Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.dontDestroyOnLoad && !go.destroyed) go.DestroyNow();
			}
			Application.loadedLevelName = scene.name;
			Time.timeSinceLevelLoadStart = Time.time;
			if (LevelLoaded != null) LevelLoaded(scene.name);
			int first = objects.Count;
			loadingScene = true;
			try {
				scene.build();
			} finally {
				loadingScene = false;
			}
			List<GameObject> added = objects.GetRange(first, objects.Count - first);
			List<Component> behaviours = new List<Component>();
			foreach (GameObject go in added) {
				if (go.activeInHierarchy) behaviours.AddRange(go.components);
			}
			foreach (Component c in Ordered(behaviours)) Awaken(c);
		}

		internal static void RequestLevel(object level, AsyncOperation operation) {
			pendingLevel = level;
			if (operation != null) pendingOperations.Add(operation);
		}

		static List<Component> Ordered(List<Component> list) {
			List<Component> result = new List<Component>(list);
			int Order(Component c) { int o; return executionOrder.TryGetValue(c.GetType(), out o) ? o : 0; }
			Comparison<Component> byOrder = (a, b) => Order(a).CompareTo(Order(b));
			for (int i = 1; i < result.Count; i++) {
				Component c = result[i];
				int j = i - 1;
				while (j >= 0 && byOrder(result[j], c) > 0) {
					result[j + 1] = result[j];
					j--;
				}
				result[j + 1] = c;
			}
			return result;
		}

		// Life cycle

		internal static void Awaken(Component c) {
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			if (!(c is MonoBehaviour)) return;
			Call(c, "Awake", null, false);
			if (((Behaviour)c).enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable", null, false);
			pendingStart.Add(c);
		}
		internal static void Activate(GameObject go) {
			foreach (Component c in go.components.ToArray()) {
				if (!c.awoken) Awaken(c);
				else if (c is MonoBehaviour m && m.enabled) Call(c, "OnEnable", null, false);
			}
		}
		internal static void Deactivate(GameObject go) {
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour m) {
					StopCoroutines(m);
					if (m.enabled && m.awoken) Call(c, "OnDisable", null, false);
				}
			}
		}
		internal static void DestroyLater(Object obj, float delay) {
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		/// After Instantiate: references into the copied hierarchy point at the copies, and lists and arrays are the copy's own.
		internal static void CopyFields(Component copy, Dictionary<object, object> map) {
			for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(copy);
					if (v is Object o && map.ContainsKey(o)) f.SetValue(copy, map[o]);
					else if (v is Array a) {
						Array b = (Array)a.Clone();
						for (int i = 0; i < b.Length; i++) {
							object e = b.GetValue(i);
							if (e != null && map.ContainsKey(e)) b.SetValue(map[e], i);
						}
						f.SetValue(copy, b);
					} else if (v is IList list && v.GetType().IsGenericType) {
						IList b = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in list) b.Add(e != null && map.ContainsKey(e) ? map[e] : e);
						f.SetValue(copy, b);
					}
				}
			}
		}

		// Messages

		internal static MethodInfo FindMethod(Type type, string name) {
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length <= 1) {
						found = m;
						if (m.GetParameters().Length == 1) break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		/// Calls a message method by name, as Unity's SendMessage does: a method without a parameter is called even when a value is sent.
		internal static bool Call(Component target, string name, object value, bool withValue) {
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try {
				object result = m.Invoke(target, args);
				if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
			} catch (TargetInvocationException e) {
				LogException(e.InnerException);
			}
			return true;
		}

		/// Logs an exception, as Unity's console does; one that repeats from the same place is printed once.
		public static void LogException(Exception e) {
			exceptions.Add(e);
			string text = e.GetType().Name + ": " + e.Message + "\n" + Array.Find((e.StackTrace ?? "").Split('\n'), l => !l.Contains(" System."));
			// A repeated exception with the same text and first non-System stack line is printed
			// only once here, whereas Unity's console logs every occurrence.
			if (printedExceptions.Add(text)) Debug.LogError(text);
		}

		public static void Broadcast(string name, object value) {
			foreach (GameObject go in AllObjects()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) {
					if (c is MonoBehaviour) Call(c, name, value, true);
				}
			}
		}

		// Coroutines and Invoke

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour owner) {
			foreach (Coroutine co in coroutines) {
				if (co.owner == (object)owner) co.done = true;
			}
		}
		static void Advance(Coroutine co) {
			co.waitingFor = null;
			co.endOfFrame = false;
			while (!co.done) {
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) {
					co.done = true;
					return;
				}
				IEnumerator top = co.stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					LogException(e);
					co.done = true;
					return;
				}
				if (!more) {
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) {
					co.stack.Push(nested);
					continue;
				}
				if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
				else if (y is WaitForEndOfFrame) co.endOfFrame = true;
				else if (y is Coroutine || y is AsyncOperation || y is WWW) co.waitingFor = y;
				else co.resumeTime = Time.time;
				return;
			}
		}
		static bool Ready(Coroutine co) {
			if (co.done || co.endOfFrame) return false;
			if (co.waitingFor is Coroutine other) return other.done;
			if (co.waitingFor is AsyncOperation op) return op.isDone;
			if (co.waitingFor is WWW www) return www.isDone;
			return Time.time >= co.resumeTime;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay) {
			invocations.Add(new Invocation { owner = owner, method = method, time = Time.time + delay });
		}
		internal static bool IsInvoking(MonoBehaviour owner, string method) {
			return invocations.Exists(i => i.owner == (object)owner && i.method == method);
		}

		// The frame

		static List<MonoBehaviour> Live() {
			List<Component> list = new List<Component>();
			foreach (GameObject go in AllObjects()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (c is MonoBehaviour m && m.enabled && m.awoken) list.Add(c);
				}
			}
			return Ordered(list).ConvertAll(c => (MonoBehaviour)c);
		}
		static void Each(string method) {
			foreach (MonoBehaviour m in Live()) {
				if (!m.destroyed && m.enabled && m.gameObject.activeInHierarchy && m.started) Call(m, method, null, false);
			}
		}

		/// Runs one frame of simulated time.
		public static void Step() {
			if (quit) return;
			frameCount++;
			Time.Advance(FrameTime);
			Input.BeginFrame();
			RunStarts();
			// FixedUpdate runs exactly once per frame here, because every frame lasts FrameTime;
			// Unity runs it zero or more times per frame on its own fixed timestep.
			Each("FixedUpdate");
			Each("Update");
			foreach (Invocation inv in invocations.ToArray()) {
				if (inv.time > Time.time || !invocations.Contains(inv)) continue;
				invocations.Remove(inv);
				if (!inv.owner.destroyed && inv.owner.gameObject.activeInHierarchy) Call(inv.owner, inv.method, null, false);
			}
			foreach (Coroutine co in coroutines.ToArray()) {
				if (Ready(co)) Advance(co);
			}
			Each("LateUpdate");
			foreach (Coroutine co in coroutines.ToArray()) {
				if (co.endOfFrame && !co.done) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (KeyValuePair<Object, float> pair in pendingDestroy.ToArray()) {
				if (pair.Value <= Time.time) {
					pendingDestroy.Remove(pair);
					if (pair.Key) pair.Key.DestroyNow();
				}
			}
			if (pendingLevel != null) {
				object level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
				// The scene is built in one go at the end of the step, and every pending async
				// operation is marked done together; Unity's background load has no such
				// single-step completion.
				foreach (AsyncOperation op in pendingOperations) op.done = true;
				pendingOperations.Clear();
			}
		}
		static void RunStarts() {
			for (int round = 0; round < 10; round++) {
				List<Component> ready = pendingStart.FindAll(c => c.destroyed || (((MonoBehaviour)c).enabled && c.gameObject.activeInHierarchy));
				if (ready.Count == 0) return;
				pendingStart.RemoveAll(c => ready.Contains(c));
				foreach (Component c in Ordered(ready)) {
					MonoBehaviour m = (MonoBehaviour)c;
					if (m.destroyed || m.started) continue;
					if (!m.enabled || !m.gameObject.activeInHierarchy) {
						pendingStart.Add(c);
						continue;
					}
					m.started = true;
					Call(m, "Start", null, false);
				}
			}
		}

		public static void Run(float seconds) {
			int frames = Mathf.RoundToInt(seconds / FrameTime);
			for (int i = 0; i < frames && !quit; i++) Step();
		}

		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }
		public static void Quit() {
			if (quit) return;
			Broadcast("OnApplicationQuit", null);
			quit = true;
		}
	}
}
