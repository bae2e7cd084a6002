/*
 * Bundles a drag gesture with its GameObject for the handler methods.
 */
using UnityEngine;

public class TFDragEvent {
	public DragGesture gesture;
	public GameObject item;
	
	public TFDragEvent(DragGesture e, GameObject go) {
		gesture = e;
		item = go;
	}
}
