/*
 * On tap, sends the method named in functionName to the "UI" object, passing this button's
 * GameObject. It does nothing while disabled or while no name is set.
 */
using UnityEngine;

public class TFButtonMessage : MonoBehaviour {
	
	GameObject target;
	public string functionName;
	
	void Tap(TFTapEvent touchEvent) {
		if (!this.enabled) {
			return;
		}
		
		if (string.IsNullOrEmpty(functionName)) {
			return;
		}
		
		if (target == null) {
			// Looked up on the first tap and then kept.
			target = GameObject.Find("UI");
		}
		
		target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
