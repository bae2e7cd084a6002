/*
 * Bundles a twist gesture with its GameObject for the handler methods.
 */
using UnityEngine;

public class TFTwistEvent {
	public TwistGesture gesture;
	public GameObject item;
	
	public TFTwistEvent(TwistGesture e, GameObject go) {
		gesture = e;
		item = go;
	}
}
