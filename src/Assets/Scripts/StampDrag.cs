/*
 * Handles gestures on a stamp button in the menu and passes them to userInteraction.currentStamp.
 * A long press or a drag start gives the stamp this button's mirrored state and the palette
 * colour, hides the button's icon and starts the stamp drag. For listed names it then flips the
 * button, and it pops the stamp up from 70% size. Update brings the icon back once the stamp is no
 * longer being dragged, rotated or scaled. A tap only bounces the button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Holoville.HOTween;
using UnityEngine;

public class StampDrag : MonoBehaviour {
	
	UserInteraction userInteraction;
	/// <summary>
	/// For buttons named here, the button's X scale is negated each time a drag starts from it, so
	/// stamps taken from it alternate their orientation.
	/// </summary>
	List<string> stampsToFlip;
	bool iconIsHidden;
	
	// Use this for initialization
	void Start () {
		userInteraction = GameObject.Find("UI").GetComponent<UserInteraction>();
		
		stampsToFlip = new List<string>() { 
			"StampButton_3",
			"StampButton_4",
			"StampButton_5",
			"StampButton_7",
			"StampButton_8",
			"StampButton_9",
			"StampButton_10",
			"StampButton_46",
			"StampButton_11",
			"StampButton_14",
			"StampButton_16",
			"StampButton_18",
			"StampButton_19",
			"StampButton_20",
			"StampButton_28",
			"StampButton_34",
			"StampButton_39",
			"StampButton_43",
			"StampButton_52",
			"StampButton_53",
			"StampButton_21",
			"StampButton_30",
			"StampButton_45",
			"StampButton_6",
			"StampButton_1",
			"StampButton_12",
			"StampButton_13",
			"StampButton_15",
			"StampButton_17",
			"StampButton_22",
			"StampButton_23",
			"StampButton_24",
			"StampButton_42",
			"StampButton_44",
			"StampButton_54",
			"StampButton_58",
			"StampButton_79"
		};
	}
	
	// Update is called once per frame
	void Update () {
		// Restores the icon only once, because ShowIconInMenu clears iconIsHidden.
		if (iconIsHidden && userInteraction.currentStamp != null && !userInteraction.currentStamp.isDragging && 
			!userInteraction.currentStamp.isRotating && !userInteraction.currentStamp.isScaling) {
			// You are holding your first finger on the button, but your second finger has lifted up
			ShowIconInMenu();
		}
	}
	
	public void LongPress(TFLongPressEvent touchEvent) {
		if (ColorSelectWheelMain.isOpen) {
			ColorSelectWheelMain.Close();
			Camera.main.audio.PlayOneShot(userInteraction.palettebCloseClip);
		}
		
		// The button's current mirrored state is passed on before the flip below. A button at x=1
		// gives an unflipped stamp and becomes -1, and the next press gives a flipped stamp.
		if (gameObject.transform.localScale.x == -1) {
			userInteraction.currentStamp.ShouldFlipX(true);
		} else {
			userInteraction.currentStamp.ShouldFlipX(false);
		}
		
		// Start dragging the stamp
		HideIconInMenu();
		userInteraction.currentStamp.SetStampColor(userInteraction.currentPaletteBColor);
		// "StampButton_12" gives "Stamp12". The name must contain an underscore, or indexing [1]
		// throws.
		userInteraction.currentStamp.DragStarted("Stamp" + gameObject.name.Split('_')[1], touchEvent.gesture.Position);
		userInteraction.currentStamp.LongPress(touchEvent);
		
		if (stampsToFlip.Contains(gameObject.name)) {
			gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * -1f, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
		}
		ScaleUpStamp();
	}
	
	public void Drag(TFDragEvent touchEvent) {
		userInteraction.currentStamp.Drag(touchEvent);
	}
	
	public void Pinch(TFPinchEvent touchEvent) {
		userInteraction.currentStamp.Pinch(touchEvent);
	}
	
	public void Twist(TFTwistEvent touchEvent) {
		userInteraction.currentStamp.Twist(touchEvent);
	}
	
	public void DragStarted(TFDragEvent touchEvent) {
		userInteraction.currentStamp.SetStampColor(userInteraction.currentPaletteBColor);
		if (gameObject.transform.localScale.x == -1) {
			userInteraction.currentStamp.ShouldFlipX(true);
		} else {
			userInteraction.currentStamp.ShouldFlipX(false);
		}
		HideIconInMenu();
		userInteraction.currentStamp.DragStarted("Stamp" + gameObject.name.Split('_')[1], touchEvent.gesture.Position);
		
		if (stampsToFlip.Contains(gameObject.name)) {
			gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * -1f, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
		}
		ScaleUpStamp();
	}
	
	void ScaleUpStamp() {
		Vector3 scale = userInteraction.currentStamp.gameObject.transform.localScale;
		// Shrinks the stamp to 70% in x and y, then tweens it back to the scale read at the start
		// over 0.15s. A scale of 2 goes to 1.4 and back to 2, and z is left unchanged.
		userInteraction.currentStamp.gameObject.transform.localScale = new Vector3(scale.x * 0.7f, scale.y * 0.7f, scale.z);
		Sequence myTween = new Sequence(new SequenceParms());
		myTween.Append(HOTween.To(userInteraction.currentStamp.gameObject.transform, 0.15f, new TweenParms()
			.Prop("localScale", scale)
			.Ease(EaseType.EaseInOutSine)
		));
		myTween.Play();
	}
	
	public void GestureEnded() {
		if (userInteraction == null) {
			Debug.Log("User interaction is null");
			return;
		}
		if (userInteraction.currentStamp == null) {
			Debug.Log("Current stamp is null");
			return;
		}
		if (userInteraction.currentStamp.gameObject == null) {
			Debug.Log("Gameobject is null");
			return;
		}
		
		// Runs only after all three null checks pass, and currentStamp is checked again before
		// GestureEnded is forwarded.
		userInteraction.DisablePreviousStamp();
		
		if (userInteraction.currentStamp != null) {
			userInteraction.currentStamp.GestureEnded();
		}
	}
	
	public void DragEnded() {
		if (userInteraction.currentStamp != null) {
			userInteraction.currentStamp.DragEnded();
		}
	}
	
	public void Tap(TFTapEvent touchEvent) {
		Vector3 flipAdd = new Vector3(1, 1, 1);
		// A listed button at positive X scale ends up mirrored, going 1 to -1.3 to -1. Any other
		// button, including one that is already mirrored, bounces to 1.3 and settles at +1.
		if (touchEvent.item.transform.localScale.x > 0 && stampsToFlip.Contains(gameObject.name)) {
			flipAdd = new Vector3(-1, 1, 1);
		}
		Camera.main.audio.PlayOneShot(userInteraction.stickerJump);
		Sequence myTween = new Sequence(new SequenceParms());
		myTween.Append(HOTween.To(touchEvent.item.transform, 0.15f, new TweenParms()
			.Prop("localScale", new Vector3(flipAdd.x * 1.3f, 1.3f, 1.3f))
			.Ease(EaseType.Linear)
		));
		myTween.Append(HOTween.To(touchEvent.item.transform, 0.15f, new TweenParms()
			.Prop("localScale", flipAdd)
			.Ease(EaseType.Linear)
		));
		myTween.Play();
	}
	
	void HideIconInMenu() {
		// The icon is the child found by replacing "Button" with "Image", so "StampButton_12"
		// looks for "StampImage_12".
		string iconName = gameObject.name.Replace("Button", "Image");
		gameObject.transform.FindChild(iconName).GetComponent<UISprite>().alpha = 0f;
		iconIsHidden = true;
	}
	
	void ShowIconInMenu() {
		iconIsHidden = false;
		string iconName = gameObject.name.Replace("Button", "Image");
		gameObject.transform.FindChild(iconName).GetComponent<UISprite>().alpha = 1f;
		
		Vector3 scale = gameObject.transform.localScale;
		// Shrinks the button to 1% in x and y, with z set to 1, then tweens it back to its prior
		// scale over 0.15s.
		gameObject.transform.localScale = new Vector3(scale.x * 0.01f, scale.y * 0.01f, 1);
		
		Sequence myTween = new Sequence(new SequenceParms());
		myTween.Append(HOTween.To(gameObject.transform, 0.15f, new TweenParms()
			.Prop("localScale", scale)
			.Ease(EaseType.EaseInOutSine)
		));
		myTween.Play();
	}
}
