/*
 * Turns touch drags into hits on a character's body-part colliders while the game is zoomed in on
 * one part. A drag begins either through DragStarted or through the Started phase of Drag. Either
 * way it records a finger point shifted up by dragOffset and calls BeginGesture, which freezes the
 * character's pose on the part for the current Game.gameState if no gesture is active yet. Each
 * Updated phase adds DeltaMove to that point and raycasts from the camera with the state's layer
 * mask until a collider is hit; from then on the point goes to CheckRange, and Ended calls
 * EndGesture. Subclasses override CheckRange, EndGesture and DragEnded.
 */
using UnityEngine;
using System.Collections.Generic;

public class StampPaintBase : MonoBehaviour {

	public Vector2 fingerPosition = new Vector2();
	public Vector2 previousPosition = new Vector2();

	public float decalRotation = 0f;
	public float decalScale = 1f;

	public Collider currentCollider = null;
	public Collider previousCollider = null;

    public Camera selectedCamera;

	public int currentLayerMask = 0;
	public int currentLayer = 0;
    public bool isDragging = false;
    public bool isScaling = false;
    public bool isRotating = false;
    /// <summary>
    /// Screen pixels added to the touch's Y, so the working point sits above the finger rather than
    /// under it.
    /// </summary>
    public float dragOffset = 120f;

	public CharacterAnimation charAnim;

	public bool flipX = false;

	/// <summary>
	/// Only the zoomed-in states are keys, so a lookup in DragStarted or BeginGesture under any
	/// other Game.gameState throws KeyNotFoundException. Legs combine two layers: 1 &lt;&lt; 12 | 1
	/// &lt;&lt; 13 = 4096 | 8192 = 12288.
	/// </summary>
	public Dictionary<GameState, int> layerMaskForState = new Dictionary<GameState, int>() {
					{GameState.ZoomedInHead, 1 << 11},
					{GameState.ZoomedInBody, 1 << 10},
					{GameState.ZoomedInLeftArm, 1 << 8},
					{GameState.ZoomedInRightArm, 1 << 9},
					{GameState.ZoomedInLegs, 1 << 12 | 1 << 13}
					};

	public Dictionary<GameState, string> bodyPartForState = new Dictionary<GameState, string>() {
					{GameState.ZoomedInHead, "Head"},
					{GameState.ZoomedInBody, "Chest"},
					{GameState.ZoomedInLeftArm, "LeftArm"},
					{GameState.ZoomedInRightArm, "RightArm"},
					{GameState.ZoomedInLegs, "Legs"}
					};

	public Dictionary<GameState, float> originalScaleForState = new Dictionary<GameState, float>() {
					{GameState.ZoomedInHead, 0.06f},
					{GameState.ZoomedInBody, 0.06f},
					{GameState.ZoomedInLeftArm, 0.015f},
					{GameState.ZoomedInRightArm, 0.015f},
					{GameState.ZoomedInLegs, 0.015f}
					};

	public Dictionary<GameState, float> maxScaleForState = new Dictionary<GameState, float>() {
					{GameState.ZoomedInHead, 1.2f},
					{GameState.ZoomedInBody, 1.1f},
					{GameState.ZoomedInLeftArm, 1.3f},
					{GameState.ZoomedInRightArm, 1.3f},
					{GameState.ZoomedInLegs, 1.3f}
					};

	public Dictionary<GameState, float> minScaleForState = new Dictionary<GameState, float>() {
					{GameState.ZoomedInHead, 0.45f},
					{GameState.ZoomedInBody, 0.4f},
					{GameState.ZoomedInLeftArm, 0.7f},
					{GameState.ZoomedInRightArm, 0.7f},
					{GameState.ZoomedInLegs, 0.7f}
					};

	// Use this for initialization
	void Start () {
		Setup();
	}

	public void Setup() {

		selectedCamera = Camera.main;
		if (GameObject.Find("Character") != null) {
			charAnim = GameObject.Find("Character").GetComponent<CharacterAnimation>();
		}
	}

	public void ShouldFlipX(bool shouldFlip) {
		flipX = shouldFlip;
	}

    public virtual void EndGesture() {

    }

    public void DragStarted(Vector2 position) {
        // A second start while a drag is running is ignored, so the collider and position of the
        // running drag are kept.
        if (isDragging) { return; }
		gameObject.layer = 18;
		currentLayerMask = layerMaskForState[Game.gameState];
		// Clearing the collider makes the next Updated phase raycast afresh instead of reusing the
		// last drag's hit.
		currentLayer = 0;
		currentCollider = null;
		fingerPosition = position + new Vector2(0f, dragOffset);
		previousPosition = fingerPosition;
		// BeginGesture must run before isDragging is set, because it freezes the pose only while
		// no gesture flag is true; swapping the two lines would skip the freeze.
		BeginGesture();
		isDragging = true;
	}

	public virtual void DragEnded() {

	}

	public void LongPress(TFLongPressEvent touchEvent) {
	}

	public void Drag(TFDragEvent touchEvent) {

		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Started) {
            // A one-finger drag may not start while a pinch or twist is running; in that case the
            // drag is marked inactive and later phases are ignored.
            if (!isScaling && !isRotating){
                previousPosition = touchEvent.gesture.Position + new Vector2(0f, dragOffset);
                BeginGesture();
                isDragging = true;
            } else {
                isDragging = false;
            }
		}

		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Updated) {
			// Deltas accumulate on every Updated phase, even when not dragging, so the point keeps
			// following the finger.
			previousPosition = previousPosition + touchEvent.gesture.DeltaMove;
		}

        if (!isDragging) { return; }
		
		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Updated) {
			Vector2 currentPosition = previousPosition;
			isDragging = true;

			// The ray (length 10, current mask) is cast only until the first hit; after that the
			// same collider is kept and only CheckRange runs each update.
			if (currentCollider == null) {
                Ray ray = selectedCamera.ScreenPointToRay(currentPosition);
				Debug.DrawRay(ray.origin, ray.direction * 10, Color.yellow);
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(ray.origin, ray.direction, out hit, 10, currentLayerMask)) {
					currentLayer = hit.collider.gameObject.layer;
					currentCollider = hit.collider;
					CheckRange(currentPosition);
				}
			} else {
				CheckRange(currentPosition);
			}
			fingerPosition = currentPosition;
		} else if (touchEvent.gesture.Phase == ContinuousGesturePhase.Ended) {
			// The last accumulated point becomes final before EndGesture runs, so overrides see
			// where the drag stopped.
			fingerPosition = previousPosition;
			isDragging = false;
			EndGesture();
		}
	}

	public void Pinch(TFPinchEvent touchEvent) {
	}

	public void Twist(TFTwistEvent touchEvent) {
	}

	public void BeginGesture() {
		if (!isDragging && !isRotating && !isScaling) {
			// Looks up the body part name for the current state; this needs charAnim to have been
			// found in Setup.
			charAnim.FreezeAnimationInPose(bodyPartForState[Game.gameState]);
		}
	}

	public virtual void CheckRange(Vector2 newPos) {
		
	}
}
