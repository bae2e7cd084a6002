// Stand-in for NGUI's UICamera (headless): turns the player's touches into OnPress and OnClick on the collider under them.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour {
	public bool useMouse = true, useTouch = true;
	public float touchClickThreshold = 40f;

	static readonly List<UICamera> list = new List<UICamera>();
	readonly Dictionary<int, Press> presses = new Dictionary<int, Press>();

	class Press {
		public GameObject pressed;
		public Vector2 start;
		public bool click = true;
	}

	/// The first active UICamera: it handles the events.
	public static UICamera eventHandler {
		get { return list.Find(c => c.enabled && c.gameObject.activeInHierarchy); }
	}

	void Awake() { list.Add(this); }
	void OnDestroy() { list.Remove(this); }

	void Update() {
		if (eventHandler != this || !(useTouch || useMouse)) return;
		// Only touches are read here, and mouse input is never handled even with useMouse on,
		// unlike NGUI's UICamera; likewise only OnPress and OnClick are sent, never NGUI's other
		// events such as OnDrag or OnSelect.
		foreach (Touch touch in Input.touches) {
			Press press;
			if (touch.phase == TouchPhase.Began) {
				press = new Press { pressed = Raycast(touch.position), start = touch.position };
				presses[touch.fingerId] = press;
				Notify(press.pressed, "OnPress", true);
				continue;
			}
			if (!presses.TryGetValue(touch.fingerId, out press)) continue;
			if ((touch.position - press.start).magnitude > touchClickThreshold) press.click = false;
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) continue;
			presses.Remove(touch.fingerId);
			Notify(press.pressed, "OnPress", false);
			if (press.click && touch.phase == TouchPhase.Ended && press.pressed != null && Raycast(touch.position) == press.pressed) Notify(press.pressed, "OnClick", null);
		}
	}

	/// The object under a screen point, seen by the UICameras' cameras (their culling masks).
	static GameObject Raycast(Vector2 position) {
		foreach (UICamera uic in list) {
			Camera cam = uic.camera;
			RaycastHit hit;
			if (uic.enabled && uic.gameObject.activeInHierarchy && Physics.Raycast(cam.ScreenPointToRay(position), out hit, Mathf.Infinity, cam.cullingMask)) return hit.collider.gameObject;
		}
		return null;
	}

	static void Notify(GameObject go, string message, object value) {
		if (go != null) go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}
}
