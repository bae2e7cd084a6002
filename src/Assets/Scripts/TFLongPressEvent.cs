/*
 * Bundles a long-press gesture with its GameObject for the handler methods.
 */
using UnityEngine;

public class TFLongPressEvent {
	public LongPressGesture gesture;
	public GameObject item;
	
	public TFLongPressEvent(LongPressGesture e, GameObject go) {
		gesture = e;
		item = go;
	}
}
