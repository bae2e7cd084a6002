/*
 * Bundles a tap gesture with its GameObject for the handler methods.
 */
using UnityEngine;

public class TFTapEvent {
	public TapGesture gesture;
	public GameObject item;
	
	public TFTapEvent(TapGesture e, GameObject go) {
		gesture = e;
		item = go;
	}
}
