// Stand-in for UnityEngine's Resources (assets the player registers by path), ScriptableObject and WWW (file:// only).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class Resources {
		static Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();
		/// The assets UnloadAsset was asked to unload, in order (they stay loadable, as Unity reloads them on use).
		public static List<Object> unloaded = new List<Object>();

		/// The player's side: makes an asset loadable at a path (without extension, as under a Resources folder).
		public static void Register(string path, Object asset) {
			List<Object> list;
			if (!assets.TryGetValue(path, out list)) assets[path] = list = new List<Object>();
			list.Add(asset);
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		/// The first asset at the path of the type; for a component type, that component of a registered prefab.
		public static Object Load(string path, Type systemTypeInstance) {
			List<Object> list;
			if (!assets.TryGetValue(path, out list)) return null;
			foreach (Object a in list) {
				if (systemTypeInstance.IsInstanceOfType(a)) return a;
				if (a is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance) && go.GetComponent(systemTypeInstance) != null) return go.GetComponent(systemTypeInstance);
			}
			return null;
		}

		public static void UnloadAsset(Object assetToUnload) { unloaded.Add(assetToUnload); }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }
	}

	public class ScriptableObject : Object {
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type); }
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	/// Reads file:// addresses at once; any other address, or a file that cannot be read, gives no bytes.
	public class WWW : IDisposable {
		public byte[] bytes { get; private set; }
		public bool isDone { get { return true; } }
		public Texture2D texture {
			get {
				Texture2D t = new Texture2D(2, 2);
				if (bytes != null) t.LoadImage(bytes);
				return t;
			}
		}

		public WWW(string url) {
			if (!url.StartsWith("file://")) return;
			try {
				bytes = File.ReadAllBytes(Uri.UnescapeDataString(url.Substring("file://".Length)));
			} catch (Exception) {
			}
		}
		public void Dispose() { bytes = null; }
	}
}
