/*
 * Scroll view for the stamp menu. A drag scrolls through the base class and, when it starts,
 * closes an open colour wheel with a sound. Long presses do nothing.
 */
using UnityEngine;

public class StampScrollView : TFScrollView {
	
	GameObject currentStamp;
	UserInteraction userInteraction;

	// Use this for initialization
	void Start () {
		userInteraction = GameObject.Find("UI").GetComponent<UserInteraction>();
	}
	
	void Drag(TFDragEvent e) {
		base.Drag(e);
		if (e.gesture.Phase == ContinuousGesturePhase.Started && ColorSelectWheelMain.isOpen) {
			ColorSelectWheelMain.Close();
			Camera.main.audio.PlayOneShot(userInteraction.palettebCloseClip);
		}
	}
	void LongPress(TFLongPressEvent e) {
	}
}
