/*
 * Paints full-width horizontal bands of one color into the texture of the zoomed-in body part
 * under the finger. Drag and Tap take touch events and set the layer mask and finger position.
 * Update calls DrawLine each frame while a drag is active, and Tap calls it once. DrawLine
 * raycasts against the part's collider, turns the hit's second UV set into a texel row, and fills
 * every row between the previous hit and this one, so a fast stroke leaves no gaps. The values -1
 * in oldP.y and previousLayer and (-1000, -1000) in fingerPosition mark a reset stroke.
 */
using System.Collections.Generic;
using UnityEngine;

public class LinePaint : MonoBehaviour {

	// the color to paint with
	public Color32 color;

	private Vector2 oldP;
	private Texture2D lastTex;
	private bool isDragging = false;
	
	private Vector2 fingerPosition;
	
	private int currentLayerMask;
	
	private CharacterAnimation charAnim;
	
	/// <summary>
	/// Legs span two layers (12 and 13). Drag narrows the mask to the one leg actually hit.
	/// </summary>
	private Dictionary<GameState, int> layerMaskForState = new Dictionary<GameState, int>()
	{ {GameState.ZoomedInHead, 1 << 11},
	  {GameState.ZoomedInBody, 1 << 10},
	  {GameState.ZoomedInLeftArm, 1 << 8},
	  {GameState.ZoomedInRightArm, 1 << 9},
	  {GameState.ZoomedInLegs, (1 << 12) | (1 << 13)}
	};
	
	private Dictionary<GameState, string> bodyPartForState = new Dictionary<GameState, string>()
	{ {GameState.ZoomedInHead, "Head"},
	  {GameState.ZoomedInBody, "Chest"},
	  {GameState.ZoomedInLeftArm, "LeftArm"},
	  {GameState.ZoomedInRightArm, "RightArm"},
	  {GameState.ZoomedInLegs, "Legs"} 
	};
	
	/// <summary>
	/// Fraction of texture height at or above which a band is stretched to the top row.
	/// </summary>
	private Dictionary<GameState, float> maxUVForState = new Dictionary<GameState, float>()
	{{GameState.ZoomedInHead, 0.9f},
	 {GameState.ZoomedInBody, 0.85f},
	 {GameState.ZoomedInLeftArm, 0.83f},
	 {GameState.ZoomedInRightArm, 0.83f},
	 {GameState.ZoomedInLegs, 0.86f}
	};
	
	/// <summary>
	/// Fraction of texture height at or below which a band is stretched down to row 0.
	/// </summary>
	private Dictionary<GameState, float> minUVForState = new Dictionary<GameState, float>()
	{{GameState.ZoomedInHead, 0.06f},
	 {GameState.ZoomedInBody, 0.05f},
	 {GameState.ZoomedInLeftArm, 0.07f},
	 {GameState.ZoomedInRightArm, 0.07f},
	 {GameState.ZoomedInLegs, 0.045f}
	};
	
	private Texture2D currentTexture;
	
	private int previousLayer = -1;
	
	private Vector2 textureSize;

	void Start () {
		charAnim = GameObject.Find("Character").GetComponent<CharacterAnimation>();
	}
	
	void Update () {
		
		// Ignore input if we're not drawing at this moment
		if (Game.menuState != MenuState.None) {
			return;
		}
		// Ignore input if the character is animating to spin pose,
		// or if layermask has not been set up correspondingly
		if ((Game.gameState == GameState.ZoomedInLegs &&
			 currentLayerMask != 1 << 12 && // LeftLeg layer
			 currentLayerMask != 1 << 13 && // RightLeg layer
			 currentLayerMask != layerMaskForState[Game.gameState])
			||
		    (Game.gameState != GameState.ZoomedInLegs &&
			currentLayerMask != layerMaskForState[Game.gameState]) ||
			charAnim.isZooming
			) {
				// Resetting here makes the next hit start a fresh band instead of joining an old
				// point.
				oldP.y = -1;
				previousLayer = -1;
				fingerPosition = new Vector2(-1000, -1000);
				return;
		}
		
		// Drawing only while dragging
		if (isDragging == false) {
			oldP.y = -1;
			previousLayer = -1;
			fingerPosition = new Vector2(-1000, -1000);
			return;
		}
		DrawLine();		
	}
	
	void DrawLine() {
		// The reset position set by DragEnded, Tap and Update: no ray is cast.
		if (fingerPosition.x == -1000 && fingerPosition.y == -1000) {
			Debug.Log("Invalid finger position");
			return;
		}
		RaycastHit hit = new RaycastHit();
		Ray ray = Camera.mainCamera.ScreenPointToRay (fingerPosition);
		if (Physics.Raycast(ray, out hit, 10, currentLayerMask)) {
			// if this is the first time this function is called, set up the Texture2D pieces
			if (previousLayer == -1) {
				currentTexture = hit.collider.renderer.material.mainTexture as Texture2D;
				textureSize = new Vector2(currentTexture.width, currentTexture.height);
			}
			// Only V is used, because bands cover the whole width. For example, V 0.5 on a
			// 1024-high texture gives row 512.
			Vector2 currentP = hit.textureCoord2;
			currentP.y *= textureSize.y;
			if (oldP.y == -1) {
				oldP = currentP;
			}
			
			// draw the lines from oldP to currentP
			int textDimension = (int)textureSize.x;
			// The band covers the rows between the last and current hit, in either direction, and
			// is at least one row tall.
			int height = (int)(currentP.y - oldP.y);
			int startY = (int) oldP.y;
			
			if (oldP.y > currentP.y) {
				height = (int)(oldP.y - currentP.y);
				startY = (int)currentP.y;
			}
			
			if (height < 1) {
				height = 1;
			}
			
			// Preparing for UV coordinates, sections that have UV printing around the edges
			height++;
			startY--;
			
			// Near the top, height is reset to reach the last row. With a 2048 texture on the
			// head, the limit is 1843.2; startY 1900 gives height 2048 - 1900 - 1 = 147.
			if (startY >= maxUVForState[Game.gameState] * textureSize.y) {
				height = (int)textureSize.y - startY - 1;
			}
			// Near the bottom, the band grows down to row 0 and its top edge stays where it was.
			if (startY <= minUVForState[Game.gameState] * textureSize.y) {
				height += startY;
				startY = 0;
			}
			
			// One color entry for each pixel of the band.
			Color[] transCol = new Color[textDimension * height];
			for (int i = 0; i < textDimension * height; i++) {
				transCol[i] = color;
			}
			
			currentTexture.SetPixels(0, startY, textDimension, height, transCol);
			
			// The next frame's band continues from this hit.
			oldP = currentP;

			currentTexture.Apply(false,false);
		} else {
			// A miss resets the stroke so the next hit does not bridge the gap.
			oldP.y = -1;
		}		
	}

	public void Drag(TFDragEvent touchEvent) {
		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Started) {
			charAnim.FreezeAnimationInPose(bodyPartForState[Game.gameState]);
			currentLayerMask = layerMaskForState[Game.gameState];
			
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(Camera.mainCamera.ScreenPointToRay (touchEvent.gesture.Position), out hit, 10f, currentLayerMask)) {
				// The mask is narrowed to the layer actually under the finger, so a leg stroke
				// stays on one leg.
				currentLayerMask = 1 << hit.collider.gameObject.layer;
			}
			
			// For example, "HeadCollider" has its last 'C' at index 4; removing 8 characters
			// leaves "Head". Remove throws if there is no 'C' or fewer than 8 characters follow
			// it.
			Game.editedBodyPart = touchEvent.item.name.Remove(touchEvent.item.name.LastIndexOf('C') , 8); //Collider
			
			isDragging = true;
			// StartPosition is used so the stroke begins where the finger first touched.
			fingerPosition = touchEvent.gesture.StartPosition;
		}
	    else if (touchEvent.gesture.Phase == ContinuousGesturePhase.Updated) {
			isDragging = true;
			fingerPosition = touchEvent.gesture.Position;
	    }
	    else if (touchEvent.gesture.Phase == ContinuousGesturePhase.Ended) {
	        DragEnded();
		}
	}
	
	public void Tap(TFTapEvent touchEvent) {		
		// Don't let input be determined for drawing if we're not in a state to draw
		if (Game.menuState != MenuState.None) {
			return;
		}
		
		if (isDragging) {
			return;
		}
		
		if (charAnim.isZooming) {
			return;
		}
		
		// Uses the full state mask, so on legs a tap can hit either leg.
		currentLayerMask = layerMaskForState[Game.gameState];
		
		fingerPosition = touchEvent.gesture.StartPosition;
		DrawLine();
		// Cleared straight away, so the next DrawLine call does not paint at the tap point.
		fingerPosition = new Vector2(-1000, -1000);
	}
	
	/// <summary>
	/// Called from Drag on Ended. On the next frame, Update's not-dragging branch resets oldP and
	/// previousLayer.
	/// </summary>
	public void DragEnded() {
		isDragging = false;
		fingerPosition = new Vector2(-1000, -1000);
	}
}
