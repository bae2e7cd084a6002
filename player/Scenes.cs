// The scenes as the Unity scenes held them, built in code by build index (see Host.Setup).
using UnityEngine;

namespace Player {
	public static partial class Scenes {
		const int LayerUI = 14, LayerDragItem = 22, LayerTapItem = 23;

		/// A new scene object under a parent (or at the root), at a local position.
		public static GameObject Make(string name, GameObject parent, Vector3 localPosition, int layer = 0, string tag = null) {
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent.transform, false);
			go.transform.localPosition = localPosition;
			go.layer = layer;
			if (tag != null) go.tag = tag;
			return go;
		}
		public static GameObject Make(string name, GameObject parent = null) { return Make(name, parent, Vector3.zero); }
	}
}
