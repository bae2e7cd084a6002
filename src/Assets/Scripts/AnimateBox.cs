/*
 * Moves the box the character arrives in and leaves in. SlideIn and SlideOut first ask
 * CharacterAnimation for a random intro or outro, which sets the static currAnim. They then play
 * the matching box clip on this object. Update watches that clip: it reveals the buttons near the
 * end of a slide-in, hands control back when the slide-in ends, and when a slide-out ends it
 * either chains into a new slide-in or leaves the box off screen with input disabled.
 */
using UnityEngine;
using System.Collections;

enum BoxAnimationState { OffScreen, SlidingIn, OnScreen, SlidingOut };

public class AnimateBox : MonoBehaviour {
	
	CharacterAnimation charAnim;
	GameObject box;
	UserInteraction userInteraction;	
	Material boxOutsideColour, boxOutsideWhite, doorLogo;
	Shader boxOutsideColourShader, boxOutsideWhiteShader, doorLogoShader;
	Color outsideBoxColor;
	
	bool shouldSlideIn;
	int launchCount;
	bool shouldShowEditCharButtons;
	InputManager inputManager;
	
	/// <summary>
	/// Name of the box clip paired with the character's current intro or outro; CharacterAnimation
	/// overwrites it with "Box_" plus the chosen clip name.
	/// </summary>
	public static string currAnim = "Box_Intro_WaveFinger";
	float animSpeed = -0.8f;
	BoxAnimationState animState;
	bool buttonsAreHidden = true;
	
	void Awake () 
	{
		box = GameObject.Find("box");
		inputManager = Camera.main.GetComponent<InputManager>();

		// The stored count is read before it is incremented, so the first run sees 0. On launches
		// 0, 1 and 2 the buttons count as already shown and input is enabled after 2.5 seconds,
		// instead of when the slide-in ends.
		launchCount = PlayerPrefs.GetInt("launchCount", 0);
		PlayerPrefs.SetInt("launchCount", launchCount+1);

		if(launchCount < 3)
		{
			buttonsAreHidden = false;
			Invoke("EnableInput", 2.5f);
		}
	}	
	
	
	// Use this for initialization
	void Start () 
	{
		animState = BoxAnimationState.OffScreen;
		outsideBoxColor = new Color(1f, 1f, 1f, 1f);
		foreach(Material m in box.renderer.materials)
		{
			if(m.name.Contains("boxOutsideColour"))
			{
				boxOutsideColour = m;
			}
			if(m.name.Contains("boxOutsideWhite"))
			{
				boxOutsideWhite = m;
			}
			if(m.name.Contains("doorLogo"))
			{
				doorLogo = m;
			}
		}
		if(boxOutsideColour == null) print("ERROR!! Couldn't find boxOutsideColour material");
		if(boxOutsideWhite == null) print("ERROR!! Couldn't find boxOutsideWhite material");
		if(doorLogo == null) print("ERROR!! Couldn't find doorLogo material");
		
		// The original shaders are cached here so that ShowOutsideOfBoxImmediately(true) can
		// restore them after it has set them to null.
		boxOutsideColourShader = boxOutsideColour.shader;
		boxOutsideWhiteShader = boxOutsideWhite.shader;
		doorLogoShader = doorLogo.shader;
		
		userInteraction = GameObject.Find("UI").GetComponent<UserInteraction>();
		charAnim = GameObject.Find("Character").GetComponent<CharacterAnimation>();

		// Plays the default clip at speed -1 until the delayed SlideIn restarts whichever clip the
		// character picks, from time 0 at speed 1.
		animation["Box_Intro_WaveFinger"].speed = -1.0f;
		animation.Play("Box_Intro_WaveFinger");
		StartCoroutine(SlideInAfterDelay(0.1f));
		
	}
	
	IEnumerator SlideInAfterDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		SlideIn();
	}
	
	public void SlideIn()
	{

		animState = BoxAnimationState.SlidingIn;
		ShowOutsideOfBoxImmediately(true);
		// Must run before currAnim is read, because PlayIntroAnimation is what sets currAnim to
		// the box clip matching the chosen intro.
		charAnim.PlayIntroAnimation();
		if(!animation[currAnim])
		{
			Debug.LogError(currAnim + " doesn't exist");
		}
		animation[currAnim].time = 0;
		animation[currAnim].speed = 1f;
		animation.Play(currAnim);
	}
	
	public void SlideOut(bool shouldSlideInAgain)
	{
		// Read in Update when the outro clip stops: true chains straight into a new slide-in,
		// false leaves the box off screen.
		shouldSlideIn = shouldSlideInAgain;
		ShowOutsideOfBoxImmediately(true);
		charAnim.PlayOutroAnimation();
		animation[currAnim].time = 0;
		animation[currAnim].speed = 1f;
		animation.Play(currAnim);
		animState = BoxAnimationState.SlidingOut;
		buttonsAreHidden = true;
		StartCoroutine(userInteraction.HideAllButtons(true, 0f));
	}

	void EnableInput()
	{
		inputManager.EnableInput();
	}
	
	public float AnimationLength()
	{
		return animation[currAnim].length;
	}
	
	IEnumerator ShowOutsideOfBox(bool show, float delay)
	{
		yield return new WaitForSeconds(delay);
		ShowOutsideOfBoxImmediately(show);
	}
	
	void ShowOutsideOfBoxImmediately(bool show)
	{
		if(show)
		{
			boxOutsideColour.shader = boxOutsideColourShader;
			boxOutsideWhite.shader = boxOutsideWhiteShader;
			doorLogo.shader = doorLogoShader;
			// The stored colour is reapplied on every restore, so a colour set through
			// SetBoxOutsideColor persists across the shaders being cleared and set again.
			boxOutsideColour.SetColor("_LightColor", outsideBoxColor);
		}
		else
		{
			boxOutsideColour.shader = null;
			boxOutsideWhite.shader = null;
			doorLogo.shader = null;
		}
	}
	
	public void SetBoxOutsideColor(Color newColor)
	{
		outsideBoxColor = newColor;
		boxOutsideColour.SetColor("_LightColor", outsideBoxColor);
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		
		// Reveals the buttons once the slide-in clip is within its last 2.5 seconds. For example,
		// on a 4-second clip this happens after time 1.5.
		if(buttonsAreHidden && animState == BoxAnimationState.SlidingIn && animation.isPlaying && animation[currAnim].time > animation[currAnim].length-2.5f)
		{
			StartCoroutine(userInteraction.HideAllButtons(false, 0f));
			buttonsAreHidden = false;
		}
		else if(animState == BoxAnimationState.SlidingIn && !animation.isPlaying)
		{
			// Slide-in has finished: the outside shaders are cleared, the character's idles are
			// unfrozen, and input returns.
			ShowOutsideOfBoxImmediately(false);
			animState = BoxAnimationState.OnScreen;
			charAnim.isFrozen = false;
			userInteraction.LoadDelayedAtlases();
			inputManager.EnableInput();
		}
		
		if(animState == BoxAnimationState.SlidingOut && !animation.isPlaying)
		{
			if(shouldSlideIn)
			{
				ShowOutsideOfBoxImmediately(true);
				animState = BoxAnimationState.SlidingIn;
				
				// The character is cleared and the box texture is changed before SlideIn draws the
				// next intro.
				userInteraction.GetComponent<ClearCharacter>().Clear();
				userInteraction.gameObject.GetComponent<ChangeBackgroundPattern>().SwitchToRandomBoxTexture();
				
				SlideIn();
			}
			else
			{
				animState = BoxAnimationState.OffScreen;
				inputManager.DisableInput();
			}
		}
	}
}
