/*
 * Spins the character around its vertical axis from horizontal drags, with a spin that slows down
 * by itself. Drag turns the finger movement between updates into rotateSpeed. Each frame, Update
 * rotates the character by rotateSpeed times 0.7, shrinks the speed and stops it below 0.5. In the
 * Head state it also plays pitched rotation clips and a reaction animation when a spin stops. In
 * the two arm-zoom states, CheckArmRotationLimits snaps the yaw to a band edge and halts the spin.
 * Start publishes the component through the static instance.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

public class RotationManager3D : MonoBehaviour {
	
	public static RotationManager3D instance;
	public AudioClip[] rotateClips;
	
	float oldXPos;
	float deltaX;
	float rotateSpeed;
	float slowForce = 0.05f;
	float rotationMultiplier = 0.7f;
	float maxRotationSpeed;
	float soundTime;

	Transform character;
	string currentExpr;
	AnimControl animControl;
	CharacterAnimation charAnim;
	AudioSource audioSource;
	
	void Start() {
		instance = this;
		character = GameObject.Find("Character").transform;
		animControl = character.GetComponent<AnimControl>();
		charAnim = character.GetComponent<CharacterAnimation>();
		audioSource = GameObject.Find("PitchEffectAudioSource").audio;
	}
	
	void Update() {
		if (rotateSpeed != 0) {
			if (Game.gameState == GameState.Head) {
				// The countdown drops faster at higher speed, so clips play more often. At speed
				// 10, a clip plays every 4 frames before the counter resets to 40.
				soundTime -= Mathf.Abs(rotateSpeed);
				if (soundTime <= 0) {
					audioSource.volume = 0.5f;
					// Pitch is 1 - 1/|speed| with a floor of 0.8. Speed 10 gives 0.9, and speed 2
					// gives 0.5, which is raised to 0.8.
					audioSource.pitch = (1 / (Mathf.Abs(rotateSpeed)));
					audioSource.pitch = (1 - audioSource.pitch);
					if (audioSource.pitch < 0.8f)
						audioSource.pitch = 0.8f;
					audioSource.PlayOneShot(rotateClips[UnityEngine.Random.Range(0, rotateClips.Length)]);
					soundTime = 40;
				}
			}
			
			if (Mathf.Abs(rotateSpeed) < 0.5f) {
				rotateSpeed = 0;
			}
			
			// After the check above, this is true in the frame where the spin has just been
			// zeroed.
			if (Mathf.Abs(rotateSpeed) < 0.5f && charAnim.isRotating) {
				if (Game.gameState == GameState.Head)
					charAnim.PlayRotationReaction();
				maxRotationSpeed = 0;
			}
			
			if (rotateSpeed != 0) {
				if (Mathf.Abs(rotateSpeed) > maxRotationSpeed)
					maxRotationSpeed = Mathf.Abs(rotateSpeed);
				
				if (CheckArmRotationLimits() == true) {
					character.Rotate(0, rotateSpeed * rotationMultiplier, 0);
					// Any negative speed is below 1 and so loses 10% per frame, while positive
					// speeds of at least 1 lose 5%. For example, 10 becomes 9.5, but -10 becomes
					// -9.
					if (rotateSpeed < 1f) {
						rotateSpeed -= slowForce * rotateSpeed * 2;
					} else {
						rotateSpeed -= slowForce * rotateSpeed;
					}
				} else {
					rotateSpeed = 0;
				}
			}
		}
	}

	bool CheckArmRotationLimits() {
		bool canDoRotation = true;
		// Predicts the yaw after this frame's step. The current Euler y lies in 0..360.
		float rotation = rotateSpeed * rotationMultiplier + character.localRotation.eulerAngles.y;
		
		switch(Game.gameState) {
			case GameState.ZoomedInRightArm:
				// For the right arm, yaw may not enter 60..240. If the character is at 59 with
				// speed 5, the step of 3.5 gives 62.5, so it snaps to 60 and returns false, and
				// Update then zeroes the speed.
				if (rotation > 60f && rotation < 240f) {
					if (rotation > 60f && rotateSpeed > 0) {
						canDoRotation = false;
						character.localEulerAngles = new Vector3(0, 60, 0);
					}
					if (rotation < 240f && rotateSpeed < 0) {
						canDoRotation = false;
						character.localEulerAngles = new Vector3(0, 240, 0);
					}
				}
				break;
			case GameState.ZoomedInLeftArm:
				// The left-arm forbidden band is 140..290. A positive spin snaps to 140 and a
				// negative spin snaps to 290.
				if (rotation > 140f && rotation < 290f) {
					if (rotation > 140f && rotateSpeed > 0) {
						canDoRotation = false;
						character.localEulerAngles = new Vector3(0, 140, 0);
					}
					if (rotation < 290f && rotateSpeed < 0) {
						canDoRotation = false;
						character.localEulerAngles = new Vector3(0, 290, 0);
					}
				}
				break;
		}
		
		return canDoRotation;
	}
	
	public void Drag(TFDragEvent touchEvent) {
		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Started) {
			oldXPos = touchEvent.gesture.Position.x;
		} else if (touchEvent.gesture.Phase == ContinuousGesturePhase.Updated) {
			// Uses old minus new, so dragging left gives a positive speed.
			deltaX = oldXPos - touchEvent.gesture.Position.x;
			if (Mathf.Abs(deltaX) > 100f && Game.gameState == GameState.Head && !CharacterAnimation.anim.IsPlaying("Rotate1Loop")) {
				charAnim.PlayStartRotation();
			}
			// Moves of 3 px or less keep the current speed, so it keeps decaying. A 50 px move
			// sets the speed to 10.
			if (Mathf.Abs(deltaX) > 3f) {
				rotateSpeed = deltaX * 0.2f;
			}
			oldXPos = touchEvent.gesture.Position.x;
		}
	}
}
