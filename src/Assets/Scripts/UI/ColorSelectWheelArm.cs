/*
 * Turns one arm of a colour wheel around its parent pivot, driven by static state in
 * ColorSelectWheelMain. The arm number in its name sets its stop angle, 30° per arm. While
 * rotateSpeed is non-zero the arm follows the wheel's rotation. While opening it eases to its
 * place, and while closing it eases back to its start angle. Any arm whose stop angle falls in the
 * hidden window is parked at 90°. Each finished open or close is reported to ArmDone.
 */
using UnityEngine;

public class ColorSelectWheelArm : MonoBehaviour {

	//find out how many are before
	private int armNumber;
	private Transform pivot;
	private float pivotOrgRot;
	private float offset = 0;
	private bool doneOpening = false;
	private bool doneClosing = false;
	private float stopMin = 0;
	private bool hidden = false;


	// Use this for initialization
	void Start () {
		pivot = transform.parent.transform;
		pivotOrgRot = pivot.eulerAngles.z;
		armNumber = int.Parse(gameObject.name.Split('_')[2]); // number as a int so not 0, 01, 09 etc
		//a bit crazy, but as long as we can't add the arms with different depth we have to offset the depth here
		offset = (armNumber*30)+90;
		stopMin = (armNumber*30);
		Transform bg = transform.FindChild("Background");
		// Gives each arm its own z, 2 units apart, since the arms cannot have separate depths.
		bg.localPosition = new Vector3(bg.localPosition.x, bg.localPosition.y, -100 + (armNumber*2));
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// when moving
		if(ColorSelectWheelMain.rotateSpeed != 0){
			CheckHidden();
			
			if(hidden){
				// hide
				pivot.eulerAngles = new Vector3(0, 0, 90);
			}else if(stopMin < ColorSelectWheelMain.rotation){
				pivot.eulerAngles = new Vector3(0, 0, offset - ColorSelectWheelMain.rotation);
			}else if(stopMin >= ColorSelectWheelMain.rotation + 240.0f){
				pivot.eulerAngles = new Vector3(0, 0, offset - ColorSelectWheelMain.rotation - 240.0f);
			}			
		}
		
		// when opening and done
		if(ColorSelectWheelMain.isOpening && !doneOpening){
			CheckHidden();
			
			if(hidden){
				// hide
				pivot.eulerAngles = new Vector3(0, 0, 90);
				StopOpening();
			}else{
				float moveTo;
			
				// 0 - 239
				if(stopMin < ColorSelectWheelMain.rotation){
						moveTo = offset - ColorSelectWheelMain.rotation;
				// 240 - 359
				}else{
						moveTo = offset - ColorSelectWheelMain.rotation - 240.0f;
				}
					
				// Brings the target into 0–360, the range eulerAngles.z reports, so MoveTowards
				// and the closeness test compare like values; for example -30 becomes 330.
				moveTo = (moveTo % 360);
					
				if(moveTo < 0){
					moveTo = 360+moveTo;
				}
				if(moveTo == 360){
					moveTo = 0;
				}
				pivot.eulerAngles = new Vector3(0, 0, Mathf.MoveTowards(pivot.eulerAngles.z, moveTo, 600.0f * Time.deltaTime));
				// At 600° per second the arm counts as arrived once it is within 0.01° of its
				// target.
				if(Mathf.Abs(pivot.eulerAngles.z - moveTo) < 0.01f){
					StopOpening();
				}
			}
		}
		
		// closing
		if(ColorSelectWheelMain.isClosing && !doneClosing){
			pivot.eulerAngles = new Vector3(0, 0, Mathf.MoveTowards(pivot.eulerAngles.z, pivotOrgRot, 600.0f * Time.deltaTime));
			if(Mathf.Abs(pivot.eulerAngles.z - pivotOrgRot) < 0.01f){
				StopClosing();
			}
		}
		
	}
	
	private void StopOpening(){
		doneOpening = true;
		// The closing flag is cleared so that a later close runs again.
		doneClosing = false;
		ColorSelectWheelMain.ArmDone();
	}

	private void StopClosing(){
		doneClosing = true;
		doneOpening = false;
		ColorSelectWheelMain.ArmDone();
	}	
	
	private void CheckHidden(){
		// hide
		hidden = false;
		
		// Counts as hidden when the stop angle is inside the 240° window that starts at the
		// current rotation, including the cases where that window wraps past 360.
		if(ColorSelectWheelMain.rotation >= 360.0f && stopMin >= 360.0f && stopMin >= ColorSelectWheelMain.rotation){
			hidden = true;
		}else if(ColorSelectWheelMain.rotation >= 360.0f && stopMin <= 210.0f && stopMin <= ColorSelectWheelMain.rotation - 360.0f){
			hidden = true;
		}else if(stopMin >= ColorSelectWheelMain.rotation && stopMin <= ColorSelectWheelMain.rotation + 240.0f){
			hidden = true;
		}			
	}
	
	public void Drag(TFDragEvent touchEvent) {
		// Each pixel of vertical drag sets a wheel speed of 0.3, shared by all arms.
		ColorSelectWheelMain.rotateSpeed = touchEvent.gesture.DeltaMove.y * 0.3f;
	}
}
