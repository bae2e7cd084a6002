/*
 * Once at start, rescales the sibling UIAnchor's horizontal relative offset by the screen's
 * height-to-width ratio.
 */
using UnityEngine;

public class AnchorAddon : MonoBehaviour {

	private UIAnchor thisAnchor;

	// Use this for initialization
	void Start () {
		thisAnchor = this.gameObject.GetComponent<UIAnchor>();
		thisAnchor.relativeOffset.x = (thisAnchor.relativeOffset.x * Screen.height) / Screen.width;
	}
}
