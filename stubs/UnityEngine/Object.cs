// Stand-in for UnityEngine's Object, GameObject, Component, Behaviour and MonoBehaviour (headless engine stand-in).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		static int nextId = 1;
		int id = nextId++;
		string objectName = "";
		internal bool destroyed;
		internal bool dontDestroyOnLoad;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public int GetInstanceID() { return id; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		protected internal virtual Object CloneObject() {
			Object copy = (Object)MemberwiseClone();
			copy.id = nextId++;
			copy.destroyed = false;
			copy.dontDestroyOnLoad = false;
			return copy;
		}
		internal virtual void DestroyNow() { destroyed = true; }

		public static Object Instantiate(Object original) {
			Object copy = original is GameObject go ? go.Clone() : original is Component c ? c.gameObject.Clone().GetComponent(c.GetType()) : original.CloneObject();
			copy.name = original.name + "(Clone)";
			return copy;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if (IsNull(obj)) return;
			Engine.DestroyLater(obj, t);
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		/// <summary>
		/// allowDestroyingAssets is ignored, so assets are destroyed like scene objects; Unity
		/// refuses to destroy an asset unless it is true and logs an error instead.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) {
			if (IsNull(obj)) return;
			obj.DestroyNow();
		}
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// A child object marks its root here and the call still works; Unity only accepts root
			// GameObjects, or components on them, and otherwise logs a warning and keeps nothing.
			if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
		}
		public static T[] FindObjectsOfType<T>() where T : Component {
			List<T> list = new List<T>();
			foreach (GameObject go in Engine.AllObjects()) {
				if (go.activeInHierarchy) list.AddRange(go.GetComponents<T>());
			}
			return list.ToArray();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isAsset;
		string tagValue = "Untagged";
		/// <summary>
		/// Any int is accepted; Unity's layer setter only takes 0 to 31 and logs an error for other
		/// values.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			isAsset = Engine.creatingAssets;
			components.Add(new Transform { gameObjectValue = this });
			if (!isAsset) Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public string tag { get { return tagValue; } set { tagValue = value; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy {
			get {
				if (destroyed || isAsset) return false;
				for (Transform t = transform; t != null; t = t.parent) {
					if (!t.gameObject.activeSelfValue) return false;
				}
				return true;
			}
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value) {
			if (activeSelfValue == value) return;
			List<GameObject> affected;
			if (value) {
				activeSelfValue = true;
				affected = transform.AllObjects().FindAll(g => g.activeInHierarchy);
				foreach (GameObject go in affected) Engine.Activate(go);
			} else {
				affected = transform.AllObjects().FindAll(g => g.activeInHierarchy);
				activeSelfValue = false;
				foreach (GameObject go in affected) Engine.Deactivate(go);
			}
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObjectValue = this;
			components.Add(c);
			if (activeInHierarchy && !Engine.loadingScene) Engine.Awaken(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) {
			foreach (Component c in components) {
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) {
			foreach (Component c in components) {
				if (!c.destroyed && c.GetType().Name == type) return c;
			}
			return null;
		}
		public T[] GetComponents<T>() where T : Component {
			List<T> list = new List<T>();
			foreach (Component c in components) {
				if (!c.destroyed && c is T t) list.Add(t);
			}
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() where T : Component {
			T[] all = transform.GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component { return transform.GetComponentsInChildren<T>(false); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) received |= Engine.Call(c, methodName, value, true);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>
		/// The whole name is matched as it stands; Unity reads a name containing '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.AllObjects()) {
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) {
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		/// <summary>
		/// An undefined tag just gives no objects in this stub, since any string counts as a tag;
		/// Unity throws for a tag that is not defined in the tag manager.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.AllObjects()) {
				if (go.tagValue == tag && go.activeInHierarchy) list.Add(go);
			}
			return list.ToArray();
		}

		internal GameObject Clone() {
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool wasAsset = Engine.creatingAssets;
			Engine.creatingAssets = false;
			GameObject copy = CloneTree(null, map);
			Engine.creatingAssets = wasAsset;
			foreach (object c in map.Values) {
				if (c is Component && !(c is Transform)) Engine.CopyFields((Component)c, map);
			}
			if (!Engine.loadingScene) {
				foreach (GameObject go in copy.transform.AllObjects()) {
					if (go.activeInHierarchy) Engine.Activate(go);
				}
			}
			return copy;
		}
		GameObject CloneTree(Transform parent, Dictionary<object, object> map) {
			GameObject copy = new GameObject(name);
			map[this] = copy;
			copy.tagValue = tagValue;
			copy.layer = layer;
			copy.activeSelfValue = activeSelfValue;
			Transform t = transform, ct = copy.transform;
			map[t] = ct;
			if (parent != null) ct.SetParent(parent, false);
			ct.localPosition = t.localPosition;
			ct.localRotation = t.localRotation;
			ct.localScale = t.localScale;
			for (int i = 1; i < components.Count; i++) {
				Component c = components[i];
				if (c.destroyed) continue;
				Component cc = (Component)c.CloneObject();
				cc.gameObjectValue = copy;
				cc.awoken = false;
				cc.started = false;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in t.children) child.gameObject.CloneTree(ct, map);
			return copy;
		}

		internal override void DestroyNow() {
			if (destroyed) return;
			if (activeInHierarchy) Engine.Deactivate(this);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			foreach (Component c in components) {
				if (c is MonoBehaviour) Engine.Call(c, "OnDestroy", null, false);
				c.destroyed = true;
			}
			if (transform.parent != null) transform.parent.children.Remove(transform);
			destroyed = true;
			Engine.Unregister(this);
		}
	}

	public class Component : Object {
		internal GameObject gameObjectValue;
		internal bool awoken, started;

		public GameObject gameObject { get { return gameObjectValue; } }
		public Transform transform { get { return gameObjectValue.transform; } }
		public override string name { get { return gameObjectValue.name; } set { gameObjectValue.name = value; } }
		public string tag { get { return gameObjectValue.tag; } set { gameObjectValue.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObjectValue.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObjectValue.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObjectValue.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName) { gameObjectValue.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObjectValue.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObjectValue.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObjectValue.SendMessage(methodName, value, options); }

		public Renderer renderer { get { return gameObjectValue.renderer; } }
		public Collider collider { get { return gameObjectValue.collider; } }
		public Animation animation { get { return gameObjectValue.animation; } }
		public AudioSource audio { get { return gameObjectValue.audio; } }
		public Camera camera { get { return gameObjectValue.camera; } }

		internal override void DestroyNow() {
			if (destroyed) return;
			// Destroying a Transform destroys its whole GameObject here; Unity does not allow it,
			// logs an error and leaves the object alive.
			if (this is Transform) {
				gameObjectValue.DestroyNow();
				return;
			}
			if (this is Behaviour b && b.enabled && gameObjectValue.activeInHierarchy) Engine.Call(this, "OnDisable", null, false);
			if (this is MonoBehaviour m) {
				Engine.StopCoroutines(m);
				Engine.Call(this, "OnDestroy", null, false);
			}
			destroyed = true;
			gameObjectValue.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		bool enabledValue = true;
		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue == value) return;
				enabledValue = value;
				if (gameObjectValue == null || !gameObjectValue.activeInHierarchy || !awoken) return;
				Engine.Call(this, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) {
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return StartCoroutine((IEnumerator)result);
		}
		public void StopAllCoroutines() { Engine.StopCoroutines(this); }

		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
