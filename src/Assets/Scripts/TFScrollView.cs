/*
 * Drives an NGUI UIDraggablePanel from TF drag gestures by writing its internal fields directly.
 * Awake finds the camera, the first direct child whose name contains "Draggable" and the audio
 * source. A drag start plays a swipe sound, stops momentum and spring and records the hit point on
 * a plane facing the panel. Each update projects the finger onto that plane, scales the offset,
 * adds it to momentum and moves the panel. Ended clears the pressed flag.
 */
using UnityEngine;

public class TFScrollView : MonoBehaviour {
	public AudioClip[] swipeClips;
		
	UIDraggablePanel draggablePanel;
	Camera uiCamera;
	float oldXpos;
	Transform panelTrans;
	AudioSource audioSource;
	float distance;
	
	void Awake () {
		
		uiCamera = GameObject.Find("Camera").camera;
		
		if (draggablePanel == null)	{
			FindDraggablePanel();
		}
		
		// This first plane passes through the origin. Each drag start replaces it with one through
		// the hit point.
		draggablePanel.mPlane = new Plane(draggablePanel.mTrans.rotation * Vector3.back, Vector3.zero);
		panelTrans = draggablePanel.transform;
		
		audioSource = GameObject.Find("PitchEffectAudioSource").audio;
	}
	
	public void Drag(TFDragEvent touchEvent) {
		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Started ) {
			PlaySwipeSound();
			
			draggablePanel.mCalculatedBounds = false;
			draggablePanel.mShouldMove = draggablePanel.shouldMove;
			
			// When the content needs no scrolling, the method returns before the panel is marked
			// as pressed.
			if (!draggablePanel.mShouldMove) return;
			draggablePanel.mPressed = true;
			
			// Disable momentum
			draggablePanel.mMomentum = Vector3.zero;
			draggablePanel.mScroll = 0f;
			
			// Disable the spring movement
			draggablePanel.DisableSpring();
			
			// Remember the hit position
			Ray ray = uiCamera.ScreenPointToRay(touchEvent.gesture.Position);  // Just use the position of the first finger
			float dist = 0f;
			
			if (draggablePanel.mPlane.Raycast(ray, out dist)) {
				Vector3 currentPos = ray.GetPoint(dist);
				draggablePanel.mLastPos = currentPos;
			}
			
			// Create the plane to drag along
			draggablePanel.mPlane = new Plane(draggablePanel.mTrans.rotation * Vector3.back, draggablePanel.mLastPos);
		} else if (touchEvent.gesture.Phase == ContinuousGesturePhase.Updated) {
			Ray ray = uiCamera.ScreenPointToRay(touchEvent.gesture.Position);
			float dist = 0f;
			
			if (draggablePanel.mPlane.Raycast(ray, out dist)) {
				Vector3 currentPos = ray.GetPoint(dist);
				Vector3 offset = currentPos - draggablePanel.mLastPos;
				draggablePanel.mLastPos = currentPos;
				
				if (offset.x != 0f || offset.y != 0f) {
					// Converts the offset to the panel's local space, scales it per axis by
					// draggablePanel.scale and converts it back. A scale of (1,0,0) keeps only
					// horizontal motion.
					offset = draggablePanel.mTrans.InverseTransformDirection(offset);
					offset.Scale(draggablePanel.scale);
					offset = draggablePanel.mTrans.TransformDirection(offset);
				}
				
				// Adjust the momentum
				draggablePanel.mMomentum = Vector3.Lerp(draggablePanel.mMomentum, draggablePanel.mMomentum +
									offset * (0.01f * draggablePanel.momentumAmount), 0.67f);
				
				// Move the panel
				draggablePanel.MoveAbsolute(offset);
			}
		} else if (touchEvent.gesture.Phase == ContinuousGesturePhase.Ended) {
			DragEnded();
		}
	}
	
	public void DragEnded() {
		draggablePanel.mCalculatedBounds = false;
		draggablePanel.mShouldMove = draggablePanel.shouldMove;
		if (!draggablePanel.mShouldMove) return;
		draggablePanel.mPressed = false;
	}
	
	void FindDraggablePanel() {
		foreach(Transform c in gameObject.transform) {
			if (c.gameObject.name.Contains("Draggable")) {
				draggablePanel = c.gameObject.GetComponent<UIDraggablePanel>();
				break;
			}
		}
		if (draggablePanel == null) {
			Debug.LogError("Error! There is no draggable panel");
		}
	}
	
	void PlaySwipeSound() {
		// The int Random.Range excludes its upper bound, so the chosen index is always within the
		// array.
		audioSource.PlayOneShot(swipeClips[Random.Range(0, swipeClips.Length)]);
	}
}
