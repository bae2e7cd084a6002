/*
 * Routes touch gestures on a colour wheel button to the static state in ColorSelectWheelMain:
 * drags set the wheel's spin speed, and taps or long presses select this button's colour.
 */
using UnityEngine;

public class ColorSelectWheelButton : MonoBehaviour 
{
	private UserInteraction userInteractionScript;
	private Transform myTrans;
	private int armNumber;
	
	// Use this for initialization
	void Start () 
	{
		userInteractionScript = GameObject.Find("UI").GetComponent<UserInteraction>();
		armNumber = int.Parse(transform.parent.name.Split('_')[2]);
		myTrans = transform;
		// Depth comes from the arm number, the third underscore-separated field of the parent's
		// name; for example, arm 3 gives z = -100 + 6 - 1 = -95.
		myTrans.localPosition = new Vector3(myTrans.localPosition.x, myTrans.localPosition.y,(-100 + armNumber*2-1));
	}

	public void Drag(TFDragEvent touchEvent) {
		ColorSelectWheelMain.rotateSpeed = touchEvent.gesture.DeltaMove.y*0.3f;
	}

	public void Tap(TFTapEvent touchEvent) {
		if(gameObject.name.Contains("WheelButton")) {
			ColorSelectWheelMain.SelectColor(gameObject);
		}
	}

	public void LongPress(TFLongPressEvent touchEvent) {
		if(gameObject.name.Contains("WheelButton")) {
			ColorSelectWheelMain.SelectColor(gameObject);
		}
	}
}
