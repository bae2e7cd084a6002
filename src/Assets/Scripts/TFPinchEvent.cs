/*
 * Bundles a pinch gesture with its GameObject for the handler methods.
 */
using UnityEngine;

public class TFPinchEvent {
	public PinchGesture gesture;
	public GameObject item;
	
	public TFPinchEvent(PinchGesture e, GameObject go) {
		gesture = e;
		item = go;
	}
}
