/*
 * Runs the photo-taking sequence. Flash freezes the character's current animation, hides the edit
 * buttons and plays a shutter sound. It then starts a coroutine that fades a plane to opaque
 * white, asks the photo button to capture the screen, fades toward a black tint of targetFadeAlpha
 * and hands control back to the photo button. Update advances a shared timer from 0 to 1 over
 * timerDuration seconds, and the coroutine uses it as its Lerp factor. ReturnToGame fades the
 * plane out and slides the frame away, and FadeOutDone then unfreezes the character once per
 * Animate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class PhotoFrame : MonoBehaviour {
	
	/// <summary>
	/// Static, so it is shared by every PhotoFrame. Animate clears it and FadeOutDone sets it,
	/// which makes the unfreeze in FadeOutDone run at most once per Animate.
	/// </summary>
	public static bool isDone;
	public GameObject photoPlane;
	public GameObject fadePlane;
	public TweenPosition moveIn;
	public TweenPosition moveOut;
	public Texture2D testtex;
	public float fadeSpeed = 0.6f;
	public float targetFadeAlpha;
	
	bool disablePress;
	float timer;
	float timerDuration = 5f;
	
	AnimControl animControl;
	UserInteraction userInteraction;
	
	void Awake() {
		userInteraction = GameObject.Find("UI").GetComponent<UserInteraction>();
		animControl = GameObject.Find("Character").GetComponent<AnimControl>();
	}
	
	void OnEnable() {
		moveOut.enabled = false;
		moveIn.enabled = false;
	}
	
	void OnDisable() {
		// Destroys the photo plane's texture, allowing asset destruction, and then unloads unused
		// assets, so the captured image is released whenever the frame is disabled.
		if (photoPlane.renderer.material.mainTexture != null)
			DestroyImmediate(photoPlane.renderer.material.mainTexture, true);
		Resources.UnloadUnusedAssets();
	}
	
	public void Animate() {
		moveOut.Reset();
		moveIn.Reset();
		moveIn.enabled = true;
		isDone = false;
	}
	
	public void Flash() {
		disablePress = true;
		CharacterAnimation.anim[animControl.GetCurrent3DAnimation()].speed = 0;
		GameObject.Find("Character").GetComponent<CharacterAnimation>().isFrozen = true;
		fadePlane.renderer.material.color = Color.white;
		Camera.main.audio.PlayOneShot(userInteraction.cameraClip);
		userInteraction.TweenEditCharacterButtons(0f, 0f);
		StartCoroutine(FlashWhiteAnim());
	}
	
	private IEnumerator FlashWhiteAnim() {
		// Starts from transparent white, which overrides the opaque white that Flash just set.
		fadePlane.renderer.material.color = new Color(1, 1, 1, 0);
		CharacterAnimation.anim[animControl.GetCurrent3DAnimation()].speed = 0;
		GameObject.Find("Character").GetComponent<CharacterAnimation>().isFrozen = true;
		
		Color target = new Color(1, 1, 1, 1);
		// Resetting timer lets Update raise it by deltaTime/1 per frame, so the Lerp factor
		// reaches 1 after about a second and the fade is sure to finish.
		timer = 0;
		timerDuration = 1f;
		
		// Loops until alpha is within 0.01 of the target; each frame moves the colour a growing
		// fraction of the remaining distance.
		while (Mathf.Abs(fadePlane.renderer.material.color.a - target.a) > 0.01f) {
			fadePlane.renderer.material.color = Color.Lerp(fadePlane.renderer.material.color, target, timer);
			yield return new WaitForEndOfFrame();
		}
		
		Debug.Log("Will take screenshot");
		float startTime = Time.time;
		GameObject.Find("Button_Photo").GetComponent<PhotoButton>().ActuallyTakeScreenshot();
		// Waits one end of frame after requesting the capture before measuring the elapsed time
		// and starting the second fade.
		yield return new WaitForEndOfFrame();
		float endTime = Time.time;
		Debug.Log("Finished taking screenshot " + (endTime - startTime) + " seconds later");
		
		timer = 0;
		timerDuration = 2f;
		// Fades rgb toward black and alpha toward targetFadeAlpha over about two seconds; with
		// 0.5, the plane goes from opaque white to half-transparent black.
		target = new Color(0, 0, 0, targetFadeAlpha);
		while (Mathf.Abs(fadePlane.renderer.material.color.a - target.a) > 0.01f) {
			fadePlane.renderer.material.color = Color.Lerp(fadePlane.renderer.material.color, target, timer);
			yield return new WaitForEndOfFrame();
		}
		
		GameObject.Find("Button_Photo").GetComponent<PhotoButton>().StartAnimatingPhotoFrame();
	}
	
	void Update() {
		// The timer stops growing once it reaches 1. With timerDuration 2 at 60 fps it gains about
		// 0.0083 per frame and needs about 120 frames.
		if (timer < 1) {
			timer += Time.deltaTime / timerDuration;
		}
	}
	
	public void EnablePress() {
		disablePress = false;
	}
	
	public void ReturnToGame() {
		// Presses are ignored while either slide tween is running or until EnablePress clears
		// disablePress, which Flash sets.
		if (moveIn.enabled || disablePress || moveOut.enabled)
			return;
		FadeOut();
		moveOut.enabled = true;
	}
	
	void FadeOut() {
		Color target = new Color(0, 0, 0, 0);
		Sequence myTween = new Sequence(new SequenceParms());
		// HOTween animates the material's colour to transparent black, linearly over fadeSpeed
		// seconds, and calls FadeOutDone at the end.
		myTween.Append(HOTween.To(fadePlane.renderer.material, fadeSpeed, new TweenParms()
			.Prop("color", target)
			.Ease(EaseType.Linear)
			.OnComplete(FadeOutDone)
		));
		myTween.Play();
	}
	
	void FadeOutDone() {
		if (isDone)
			return;
		
		CharacterAnimation.anim[animControl.GetCurrent3DAnimation()].speed = 1;
		GameObject.Find("Character").GetComponent<CharacterAnimation>().isFrozen = false;
		
		userInteraction.TweenEditCharacterButtons(0f, 1f);
		// Hides the object named "Photo" only when Find returns it.
		if (GameObject.Find("Photo") != null)
		    GameObject.Find("Photo").SetActive(false);
		isDone = true;
	}
}
