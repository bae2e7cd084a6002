/*
 * Chooses and plays the character's body and face animations through AnimControl and the shared
 * rig Animation, drawing from pools in which repeated entries make a clip more likely. Update runs
 * an idle timer: after more than 3 to 5 quiet seconds it plays a random idle, taken from a pool
 * that depends on tutorial mode, the game state and whether objects tagged Eye or Mouth exist.
 * Update also eases the character back toward Vector3.back after ResetRotation. isFrozen is set by
 * intros, outros and FreezeAnimationInPose, and it halts all idle handling until it is cleared.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterAnimation : MonoBehaviour {

	Game game;
	AnimControl animControl;

	/// <summary>
	/// Static, so the friends_rig Animation found in Awake is one value shared by every instance;
	/// rotation, freeze and resume drive it directly rather than through AnimControl.
	/// </summary>
	public static Animation anim;
	/// <summary>
	/// Pools keyed by GameState or by body-part name; the arrays are indexed uniformly at random,
	/// so a duplicated entry is proportionally more likely.
	/// </summary>
	Dictionary<GameState, Animations3DClass[]> stillAnimations;
	Dictionary<GameState, Animations3DClass[]> poseIdleAnimations;
	Dictionary<string, Animations3DClass[]> reactionAnimations;
	/// <summary>
	/// The NoEyes and NoMouth variants are chosen by PickReactionAnimationsSet; Start makes some of
	/// them the same instances as the full sets.
	/// </summary>
	Dictionary<string, Animations3DClass[]> reactionAnimationsNoEyes;
	Dictionary<string, Animations3DClass[]> reactionAnimationsNoMouth;
	Dictionary<string, Animations3DClass[]> reactionAnimationsNoEyesOrMouth;
	Dictionary<GameState, Animations3DClass> poseStartAnimations;
	Dictionary<GameState, Animations3DClass> poseStopAnimations;
	Animations3DClass[] idleAnimationsTutorial;
	Animations3DClass[] idleAnimations;
	Animations3DClass[] idleAnimationsStart;
	Animations3DClass[] idleAnimationsNoEyes;
	Animations3DClass[] idleAnimationsNoMouth;
	Animations3DClass[] idleAnimationsNoEyesOrMouth;
	Animations3DClass[] idleAnimationsPaintMenu;
	Animations3DClass[] rotationReactionAnimationsBig;
	Animations3DClass[] rotationReactionAnimations;
	Animations3DClass[] boxCharInAnimations;
	Animations3DClass[] boxCharOutAnimations;
	/// <summary>
	/// Working copies of the intro and outro arrays; each draw removes its clip, so each clip plays
	/// once per pass before the list is refilled.
	/// </summary>
	List<Animations3DClass> randomBoxCharInAnimations;
	List<Animations3DClass> randomBoxCharOutAnimations;
	
	public bool isTutorial = true;
	/// <summary>
	/// Whole seconds of quiet needed before the next idle; it starts at 5, and ResetIdleTimer
	/// re-rolls it.
	/// </summary>
	private int timeUntilNextIdle = 5;

	public AudioClip[] happyClips;
	public AudioClip[] surprisedClips;
	public AudioClip[] pleasedClips;

	/// <summary>
	/// Each name must have the form Word_N, because PlayFaceReaction and PlayVoice depend on
	/// splitting it at '_' and on the exact strings.
	/// </summary>
	string[] faceReactionAnimations = new string[] { "Happy_1", "Surprised_1", "Pleased_1"};

	int rotationAnimIndex = 1;
	string[] rotationAnimations;

	/// <summary>
	/// Working fields: Update and PlayReaction load the full pool here, then the Pick methods may
	/// replace it.
	/// </summary>
	Animations3DClass[] idles;
	Dictionary<string, Animations3DClass[]> reactions;
	float timeSinceLastIdle;
	bool playingIdleAnim;
	bool playingReaction;

	/// <summary>
	/// Only PlayFaceReaction uses this; every other random pick goes through UnityEngine.Random.
	/// </summary>
	System.Random random;
	
	/// <summary>
	/// Set by ResetRotation and cleared by Update once the character faces Vector3.back; Update
	/// checks it before isFrozen, so the turn continues even while frozen.
	/// </summary>
	bool resetRotation;
	private bool alignCharacter = false;
	
	public bool isZooming;
	public bool isRotating;
	public bool isFrozen;

	/// <summary>
	/// Set by PlayStartRotation and read by PlayRotationReaction, which therefore expects a
	/// rotation to have started first.
	/// </summary>
	string rotationExpr;


	void Awake()
	{
		// The body-part renderers are hidden now and shown again 0.01 seconds later through
		// Invoke.
		HideCharacter();
		Invoke("ShowCharacter", 0.01f);
		
		random = new System.Random();
		game = GameObject.Find("GameState").GetComponent<Game>();

		animControl = GetComponent<AnimControl>();
		anim = GameObject.Find("friends_rig").GetComponent<Animation>();
	}


	// Use this for initialization
	void Start () 
	{
		// The EditCharacter stills list Breathing1[0] three times among seven entries, so it is
		// picked 3 times in 7. Each zoomed state has a single loop.
		stillAnimations = new Dictionary<GameState, Animations3DClass[]>() {
											{GameState.EditCharacter, new Animations3DClass[] {	Animation3D.CharacterIdle3Breathing1[0],
																								Animation3D.CharacterIdle3Breathing1[0],
																								Animation3D.CharacterIdle3Breathing1[0],
																								Animation3D.CharacterIdle3Breathing1[1],
																								Animation3D.CharacterIdle3Breathing1[2],
																								Animation3D.CharacterIdle3Breathing1[3],
																								Animation3D.CharacterIdle3Breathing1[5]
																							  }},
											{GameState.ZoomedInHead, 	new Animations3DClass[] { 	Animation3D.PoseHeadLoop}},
											{GameState.ZoomedInBody, 	new Animations3DClass[] {	Animation3D.PoseChestLoop}},
											{GameState.ZoomedInLeftArm, new Animations3DClass[] {	Animation3D.PoseLeftArmLoop}},
											{GameState.ZoomedInRightArm, new Animations3DClass[] { 	Animation3D.PoseRightArmLoop}},
											{GameState.ZoomedInLegs,  	new Animations3DClass[] {	Animation3D.PoseLegsLoop}}
										};
		// Keys are the body-part names that PlayReaction accepts; unknown names get no reaction.
		// In "Full", Applause fills two of four slots, so it plays half the time.
		reactionAnimations = new Dictionary<string, Animations3DClass[]>() {
										  {"Full", new Animations3DClass[]	{ 	Animation3D.PoseReactionRunDMC[0],
																				Animation3D.PoseReactionRunDMC[1],
																				Animation3D.PoseReactionApplause,
																				Animation3D.PoseReactionApplause
																			}},
										  {"Head", new Animations3DClass[] 	{ 	Animation3D.PoseHeadReaction,
																				Animation3D.PoseHeadReaction2,
																			}},
										  {"Body", new Animations3DClass[]	{ 	Animation3D.PoseChestReaction,
																				Animation3D.PoseChestReaction2,
																			}},
										  {"ArmL", new Animations3DClass[]	{ 	Animation3D.PoseLeftArmReaction,
																				Animation3D.PoseLeftArmReaction2,
																				Animation3D.PoseLeftArmReaction2,
																				Animation3D.PoseArmsReaction[0],
																				Animation3D.PoseArmsReaction[1]
																			}},
										  {"ArmR", new Animations3DClass[]	{ 	Animation3D.PoseRightArmReaction,
																				Animation3D.PoseRightArmReaction2,
																				Animation3D.PoseRightArmReaction2,
																				Animation3D.PoseArmsReaction[0],
																				Animation3D.PoseArmsReaction[1]
																			}},
										  {"LegL", new Animations3DClass[]	{	Animation3D.PoseLeftLegReaction[0],
																				Animation3D.PoseLeftLegReaction[1],
																				Animation3D.CharacterIdle4LegScratch
																			}},
										  {"LegR", new Animations3DClass[]	{ 	Animation3D.PoseRightLegReaction,
																				Animation3D.CharacterIdle4LegScratch
																			}}};

		// Same dictionary instance, not a copy, so a missing mouth on its own does not change the
		// reactions.
		reactionAnimationsNoMouth = reactionAnimations;
		
		reactionAnimationsNoEyes = new Dictionary<string, Animations3DClass[]>() {
										  {"Full", new Animations3DClass[]	{ 	Animation3D.PoseReactionRunDMC[0], Animation3D.PoseReactionRunDMC[1], Animation3D.PoseReactionApplause, Animation3D.PoseReactionApplause
																			}},
										  {"Head", new Animations3DClass[] 	{ 	Animation3D.PoseHeadReaction, Animation3D.PoseHeadReaction2
																			}},
										  {"Body", new Animations3DClass[]	{ 	Animation3D.PoseChestReaction2
																			}},
										  {"ArmL", new Animations3DClass[]	{ 	Animation3D.PoseLeftArmReaction2, Animation3D.PoseLeftArmReaction2, Animation3D.PoseArmsReaction[0], Animation3D.PoseArmsReaction[1]
																			}},
										  {"ArmR", new Animations3DClass[]	{ 	Animation3D.PoseRightArmReaction2, Animation3D.PoseRightArmReaction2, Animation3D.PoseArmsReaction[0], Animation3D.PoseArmsReaction[1]
																			}},
										  {"LegL", new Animations3DClass[]	{	Animation3D.CharacterIdle4LegScratch
																			}},
										  {"LegR", new Animations3DClass[]	{ 	Animation3D.CharacterIdle4LegScratch
																			}}};
		
		// Shares the NoEyes dictionary, so missing both eyes and mouth behaves the same as missing
		// eyes only.
		reactionAnimationsNoEyesOrMouth = reactionAnimationsNoEyes;
		
		// Start and stop clips exist only for the five zoomed states; StopCharacterPose looks up
		// its argument here.
		poseStartAnimations = new Dictionary<GameState, Animations3DClass>() { {GameState.ZoomedInHead, 	Animation3D.PoseHeadStart},
												   	   	{GameState.ZoomedInBody, 	Animation3D.PoseChestStart},
												   	   	{GameState.ZoomedInLeftArm, Animation3D.PoseLeftArmStart},
												   	   	{GameState.ZoomedInRightArm, Animation3D.PoseRightArmStart},
												   	   	{GameState.ZoomedInLegs,  	Animation3D.PoseLegsStart}
												};
		poseStopAnimations = new Dictionary<GameState, Animations3DClass>() {  {GameState.ZoomedInHead, 	Animation3D.PoseHeadStop},
												   	   {GameState.ZoomedInBody, 	Animation3D.PoseChestStop},
												   	   {GameState.ZoomedInLeftArm, Animation3D.PoseLeftArmStop},
												   	   {GameState.ZoomedInRightArm, Animation3D.PoseRightArmStop},
												   	   {GameState.ZoomedInLegs,  	Animation3D.PoseLegsStop}
												   };

		poseIdleAnimations = new Dictionary<GameState, Animations3DClass[]>() {
											{GameState.ZoomedInHead, 	new Animations3DClass[] {	Animation3D.PoseHeadLoop2, Animation3D.PoseHeadLoop3, Animation3D.PoseHeadLoop4,
																									Animation3D.PoseHeadLoop5, Animation3D.PoseHeadLoop6, Animation3D.PoseHeadLoop2,
																									Animation3D.PoseHeadLoop3, Animation3D.PoseHeadLoop5, Animation3D.PoseHeadLoop6}},
											{GameState.ZoomedInBody, 	new Animations3DClass[] {	Animation3D.PoseChestLoop2}},
											{GameState.ZoomedInLeftArm, new Animations3DClass[] {	Animation3D.PoseLeftArmLoop2, Animation3D.PoseLeftArmLoop3, Animation3D.PoseLeftArmLoop4}},
											{GameState.ZoomedInRightArm, new Animations3DClass[] {	Animation3D.PoseRightArmLoop2, Animation3D.PoseRightArmLoop3, Animation3D.PoseRightArmLoop4}},
											{GameState.ZoomedInLegs,  	new Animations3DClass[] {	Animation3D.PoseLegsLoop2, Animation3D.PoseLegsLoop3}}
										};
	
		// 39 entries, mostly in threes. WaveRHand[0] appears twice, so it has a 2 in 39 chance
		// against 1 in 39 for WaveRHand[1].
		idleAnimations = new Animations3DClass[] { Animation3D.CharacterIdle1Looking[0],
												   Animation3D.CharacterIdle1Looking[1],
												   Animation3D.CharacterIdle1Looking[2],
												   Animation3D.CharacterIdle2Scratch[0],
												   Animation3D.CharacterIdle2Scratch[1],
												   Animation3D.CharacterIdle2Scratch[2],
												   Animation3D.CharacterIdle5Giggle,
												   Animation3D.CharacterIdle5Giggle,
												   Animation3D.CharacterIdle5Giggle,
												   Animation3D.CharacterIdle6WaveRHand[0],
												   Animation3D.CharacterIdle6WaveRHand[0],
												   Animation3D.CharacterIdle6WaveRHand[1],
												   Animation3D.CharacterIdle7Laugh1,
												   Animation3D.CharacterIdle7Laugh1,
												   Animation3D.CharacterIdle7Laugh1,
												   Animation3D.CharacterIdle9Sneeze1,
												   Animation3D.CharacterIdle9Sneeze1,
												   Animation3D.CharacterIdle9Sneeze1,
												   Animation3D.CharacterIdle10Singing1,
												   Animation3D.CharacterIdle10Singing1,
												   Animation3D.CharacterIdle10Singing1,
												   Animation3D.CharacterIdle11Dangle1,
												   Animation3D.CharacterIdle11Dangle1,
												   Animation3D.CharacterIdle11Dangle1,
												   Animation3D.CharacterIdle4LegScratch,
												   Animation3D.CharacterIdle4LegScratch,
												   Animation3D.CharacterIdle4LegScratch,
												   Animation3D.CharacterIdle12Looking2[0],
												   Animation3D.CharacterIdle12Looking2[1],
												   Animation3D.CharacterIdle12Looking2[2],
												   Animation3D.CharacterIdle13Looking3[0],
												   Animation3D.CharacterIdle13Looking3[1],
												   Animation3D.CharacterIdle13Looking3[2],
												   Animation3D.CharacterIdle14Tiger,
												   Animation3D.CharacterIdle14Tiger,
												   Animation3D.CharacterIdle14Tiger,
												   Animation3D.CharacterIdle15Boxing,
												   Animation3D.CharacterIdle15Boxing,
												   Animation3D.CharacterIdle15Boxing
												   };
		
		// Shares the full idle array, so missing eyes alone leaves the idles unchanged.
		idleAnimationsNoEyes = idleAnimations;
		
		// The full set without Giggle, Laugh, Sneeze and Tiger: 27 entries.
		idleAnimationsNoMouth = new Animations3DClass[]{ Animation3D.CharacterIdle1Looking[0],
												   Animation3D.CharacterIdle1Looking[1],
												   Animation3D.CharacterIdle1Looking[2],
												   Animation3D.CharacterIdle2Scratch[0],
												   Animation3D.CharacterIdle2Scratch[1],
												   Animation3D.CharacterIdle2Scratch[2],
												   Animation3D.CharacterIdle6WaveRHand[0],
												   Animation3D.CharacterIdle6WaveRHand[0],
												   Animation3D.CharacterIdle6WaveRHand[1],
												   Animation3D.CharacterIdle4LegScratch,
												   Animation3D.CharacterIdle4LegScratch,
												   Animation3D.CharacterIdle4LegScratch,
												   Animation3D.CharacterIdle10Singing1,
												   Animation3D.CharacterIdle10Singing1,
												   Animation3D.CharacterIdle10Singing1,
												   Animation3D.CharacterIdle11Dangle1,
												   Animation3D.CharacterIdle11Dangle1,
												   Animation3D.CharacterIdle11Dangle1,
												   Animation3D.CharacterIdle12Looking2[0],
												   Animation3D.CharacterIdle12Looking2[1],
												   Animation3D.CharacterIdle12Looking2[2],
												   Animation3D.CharacterIdle13Looking3[0],
												   Animation3D.CharacterIdle13Looking3[1],
												   Animation3D.CharacterIdle13Looking3[2],
												   Animation3D.CharacterIdle15Boxing,
												   Animation3D.CharacterIdle15Boxing,
												   Animation3D.CharacterIdle15Boxing
												   };
		
		// Shares the NoMouth array, so missing both eyes and mouth behaves like a missing mouth.
		idleAnimationsNoEyesOrMouth = idleAnimationsNoMouth;

		idleAnimationsTutorial = new Animations3DClass[] { Animation3D.Intro_Pointing3[0],
														   Animation3D.Intro_Pointing3[1],
														   Animation3D.Intro_Pointing3[2],
														   Animation3D.Intro_Pointing2[0],
														   Animation3D.Intro_Pointing2[1],
														   Animation3D.Intro_Pointing1[0],
														   Animation3D.Intro_Pointing1[1],
														   Animation3D.Intro_Pointing1[1]
														 };
		
		idleAnimationsPaintMenu = new Animations3DClass[] { Animation3D.Standby[0] };


		rotationReactionAnimations = new Animations3DClass[] { Animation3D.RotateReactionSmall1[0],
															   Animation3D.RotateReactionSmall1[1],
															   Animation3D.RotateReactionSmall1[2],
															   Animation3D.RotateReactionSmall2[0],
															   Animation3D.RotateReactionSmall2[0],
															   Animation3D.RotateReactionSmall2[1],
															   Animation3D.RotateReactionSmall3[0],
															   Animation3D.RotateReactionSmall3[0],
															   Animation3D.RotateReactionSmall3[0],
															   Animation3D.RotateReactionBig2[0],
															   Animation3D.RotateReactionBig2[0],
															   Animation3D.RotateReactionBig2[1]
															};
		boxCharInAnimations = new Animations3DClass[] { Animation3D.Intro_BowHandLap,
														Animation3D.Intro_BowHandSide,
														Animation3D.Intro_Namaste,
														Animation3D.Intro_StretchArms,
														Animation3D.Intro_StretchBody,
														Animation3D.Intro_StretchLegs,
														Animation3D.Intro_WaveFinger,
														Animation3D.Intro_WaveHand
													  };
		// Must run before PlayIntroAnimation draws from randomBoxCharInAnimations; the same holds
		// for the outro list below.
		ResetRandomInAnims();
		
		boxCharOutAnimations = new Animations3DClass[] { Animation3D.Ending_DoubleHandWave,
														Animation3D.Ending_GrumpyHand,
														Animation3D.Ending_Hand,
														Animation3D.Ending_HandWave,
														Animation3D.Ending_SadWave,
														Animation3D.Ending_Salute
													};
		ResetRandomOutAnims();

		
		// Only the length of this array is used; PlayStartRotation builds the clip names from an
		// index in 1..Length.
		rotationAnimations = new string[] { "Rotate1Loop", "Rotate2Loop", "Rotate3Loop" };
	}

	/// <summary>
	/// Refills the draw list with every intro, including one that was just played, so the same
	/// intro can repeat across passes.
	/// </summary>
	void ResetRandomInAnims()
	{
		randomBoxCharInAnimations = new List<Animations3DClass>();
		foreach(Animations3DClass anim in boxCharInAnimations)
		{
			randomBoxCharInAnimations.Add(anim);
		}
	}

	void ResetRandomOutAnims()
	{
		randomBoxCharOutAnimations = new List<Animations3DClass>();
		foreach(Animations3DClass anim in boxCharOutAnimations)
		{
			randomBoxCharOutAnimations.Add(anim);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// playingReaction is cleared whenever AnimControl reports no 2D playback, in addition to
		// the 3D check further down.
		if(!animControl.isPlaying2D())
		{
			playingReaction = false;
		}

		if(resetRotation)
		{
			// Turns at most 5 radians per second. At 60 fps that is about 0.083 radians a frame,
			// so a half turn of pi radians takes about 38 frames. RotateTowards does not pass its
			// target, so the equality test eventually ends the reset.
			float maxRadians = 5f * Time.deltaTime;
			Vector3 v = Vector3.RotateTowards(transform.forward, Vector3.back, maxRadians, 0f);
			transform.rotation = Quaternion.LookRotation(v);
			if(transform.forward == Vector3.back)
			{
				resetRotation = false;
			}

			
		}

		if(!isFrozen)
		{
			// While painting, idles continue only in ZoomedInHead.
			if(isZooming || (Game.menuState == MenuState.Painting && Game.gameState != GameState.ZoomedInHead)) //Disable idles while zooming
			{
				return;
			}	
			
			// idles is reset to the full set before the Pick call, so the Pick method only has to
			// override it. With a threshold of 4, the idle fires on the first frame after the
			// timer passes 4.0.
			if(timeSinceLastIdle > timeUntilNextIdle && !playingReaction)
			{
				idles = idleAnimations;
				PickIdleAnimationsSet();
				animControl.Play3D(idles[Random.Range(0,idles.Length)], false);
				ResetIdleTimer();
	
				playingIdleAnim = true;
			}
			else if(!playingIdleAnim && !playingReaction && !isRotating)
			{
				timeSinceLastIdle += Time.deltaTime;
			}
	
	
			// Once the rig stops, both flags clear. In EditCharacter a random still starts at once
			// and keeps the rig busy until the next idle.
			if(!anim.isPlaying)
			{
				playingReaction = false;
				playingIdleAnim = false;
	
				if(Game.gameState == GameState.EditCharacter)
					animControl.Play3D(stillAnimations[Game.gameState][Random.Range(0,stillAnimations[Game.gameState].Length)], false);
			}
		}
	}


	/// <summary>
	/// Integer Random.Range excludes its maximum, so the next threshold is 3, 4 or 5.
	/// </summary>
	void ResetIdleTimer()
	{
		timeSinceLastIdle = 0;
		timeUntilNextIdle = Random.Range(3,6);
	}

	/// <summary>
	/// Tutorial mode overrides every state. In EditCharacter: no eyes alone gives NoEyes, no mouth
	/// alone gives NoMouth, and both missing bring the counter to 0 and give NoEyesOrMouth; with
	/// both present the caller's full pool stays. Other states index poseIdleAnimations, so they
	/// must be among its keys.
	/// </summary>
	void PickIdleAnimationsSet()
	{
		if(isTutorial)
		{
			idles = idleAnimationsTutorial;
		}
		else if(Game.gameState == GameState.EditCharacter)
		{
			int numEyesAndMouth = 2;
			if(GameObject.FindGameObjectsWithTag("Eye").Length == 0)
			{
				idles = idleAnimationsNoEyes;
				numEyesAndMouth--;
			}
			if(GameObject.FindGameObjectsWithTag("Mouth").Length == 0)
			{
				idles = idleAnimationsNoMouth;
				numEyesAndMouth--;
			}
			if(numEyesAndMouth == 0)
			{
				idles = idleAnimationsNoEyesOrMouth;
			}
		}
		else if(Game.gameState == GameState.ZoomedInHead)
		{
			idles = idleAnimationsPaintMenu;
		}
		else
		{
			idles = poseIdleAnimations[Game.gameState];
		}
	}

	/// <summary>
	/// Freezes idles until AnimateBox clears isFrozen at the end of the slide-in, and snaps the
	/// rotation to identity instead of easing it.
	/// </summary>
	public void PlayIntroAnimation()
	{
		isFrozen = true;
		resetRotation = false;
		transform.localRotation = Quaternion.identity;
		
		Animations3DClass anim = randomBoxCharInAnimations[Random.Range(0,randomBoxCharInAnimations.Count)];
		randomBoxCharInAnimations.Remove(anim);
		
		// Refilling right after the last removal means the list is never empty when the next draw
		// happens.
		if(randomBoxCharInAnimations.Count == 0)
		{
			ResetRandomInAnims();
		}
		
		animControl.Play3D(anim, false);
		// AnimateBox reads this straight after the call, so every intro needs a box clip named
		// "Box_" plus its anim3D.
		AnimateBox.currAnim = "Box_" + anim.anim3D;
	}
	
	public void PlayOutroAnimation()
	{
		isFrozen = true;
		// Unlike the intro, the outro eases back to facing Vector3.back through Update rather than
		// snapping.
		ResetRotation();
		Animations3DClass anim = randomBoxCharOutAnimations[Random.Range(0,randomBoxCharOutAnimations.Count)];
		randomBoxCharOutAnimations.Remove(anim);
		
		if(randomBoxCharOutAnimations.Count == 0)
		{
			ResetRandomOutAnims();
		}
		animControl.Play3D(anim, false);

		AnimateBox.currAnim = "Box_" + anim.anim3D;
	}
	
	public void PlayReaction(string bodyPart)
	{

		// Integer Range(0,100) gives 0..99, so 86 of 100 values react. The other 14 push the timer
		// past its threshold, so the next eligible Update plays an idle at once.
		if(Random.Range(0,100) <= 85)
		{
			if(reactionAnimations.ContainsKey(bodyPart))
			{
				playingReaction = true;
				
				// 16 of 100 values swap the touched part for a full-body reaction.
				if (Random.Range(0,100) <= 15)
				{
					bodyPart = "Full";
				}
				
				reactions = reactionAnimations;
				PickReactionAnimationsSet();

				if(reactions[bodyPart].Length > 0)
				{
					animControl.Play3D(reactions[bodyPart][Random.Range(0,reactions[bodyPart].Length)], true);
					ResetIdleTimer();
				}
				
			}
		}
		else
		{
			Debug.Log("No reaction");
			timeSinceLastIdle = timeUntilNextIdle + 1;
		}
	}
	
	void PickReactionAnimationsSet()
	{
		int numEyesAndMouth = 2;
		if(GameObject.FindGameObjectsWithTag("Eye").Length == 0)
		{
			reactions = reactionAnimationsNoEyes;
			numEyesAndMouth--;
		}
		if(GameObject.FindGameObjectsWithTag("Mouth").Length == 0)
		{
			reactions = reactionAnimationsNoMouth;
			numEyesAndMouth--;
		}
		if(numEyesAndMouth == 0)
		{
			reactions = reactionAnimationsNoEyesOrMouth;
		}
	}

	/// <summary>
	/// isRotating stops the idle timer in Update until PlayRotationReaction clears it.
	/// </summary>
	public void PlayStartRotation()
	{
		isRotating = true;
		// Range(1, 4) yields 1, 2 or 3, matching the clips Rotate1Start to Rotate3Start. Each
		// Start clip is cross-faded in over 0.1 seconds, and its Loop clip is queued to follow it.
		rotationAnimIndex = Random.Range(1, rotationAnimations.Length+1);
		
		anim.CrossFade("Rotate" + rotationAnimIndex + "Start", 0.1f);
		anim.PlayQueued("Rotate" + rotationAnimIndex + "Loop");
		
		//expressions
		if(rotationAnimIndex == 1)
		{
			rotationExpr = "Disappointed_1";
		}
		if(rotationAnimIndex == 2)
		{
			rotationExpr = "Proud_1";
		}
		if(rotationAnimIndex == 3)
		{
			rotationExpr = "Pleased_1";
		}
		
		animControl.AnimateEyes(rotationExpr);
		animControl.AnimateMouth(rotationExpr);
	}

	public void PlayRotationReaction()
	{
		
		string rotationExprReverse = rotationExpr.Split(new char[]{'_'})[0] + "Reverse" + "_" + rotationExpr.Split(new char[]{'_'})[1];

			//reaction animation
		isRotating = false;
		playingReaction = true;
		// playingReaction blocks the next idle until the playback checks in Update clear it.
		animControl.Play3D(rotationReactionAnimations[Random.Range(0,rotationReactionAnimations.Length)], false);
	}


	public void PlayFaceReaction(string tag)
	{
		
		// System.Random.Next excludes its maximum, so index is 0, 1 or 2. Splitting "Happy_1" at
		// '_' gives the reverse name "HappyReverse_1".
		int index = random.Next(0, faceReactionAnimations.Length);

		string[] parts = faceReactionAnimations[index].Split(new char[]{'_'});
		string animReverse = parts[0]+"Reverse"+"_"+parts[1];

		// Eye or Eyebrow: the eyes play the expression and reverse after 0.85 seconds. Mouth: a
		// blink at 0.4 seconds is reversed at 0.65 seconds, while the mouth plays and reverses at
		// 0.8 seconds with a voice clip. Any other tag does nothing.
		if(tag == "Eye" || tag == "Eyebrow")
		{
			animControl.AnimateEyes(faceReactionAnimations[index]);
			StartCoroutine(animControl.AnimateEyesWithDelay(animReverse, 0.85f));
		}
		else if(tag == "Mouth")
		{
			StartCoroutine(animControl.AnimateEyesWithDelay("Blink_1", 0.4f));
			StartCoroutine(animControl.AnimateEyesWithDelay("BlinkReverse_1", 0.65f));
			animControl.AnimateMouth(faceReactionAnimations[index]);
			StartCoroutine(animControl.AnimateMouthWithDelay(animReverse, 0.8f));
			PlayVoice(faceReactionAnimations[index]);
		}
		


	}





	/// <summary>
	/// Picks a random clip from the array that matches the expression name; a name outside the
	/// three leaves clipToPlay null.
	/// </summary>
	void PlayVoice(string mouthAnim)
	{
		AudioClip clipToPlay = null;
		if(mouthAnim == "Happy_1")
		{
			clipToPlay = happyClips[Random.Range(0, happyClips.Length)];
		}
		if(mouthAnim == "Surprised_1")
		{
			clipToPlay = surprisedClips[Random.Range(0, surprisedClips.Length)];
		}
		if(mouthAnim == "Pleased_1")
		{
			clipToPlay = pleasedClips[Random.Range(0, pleasedClips.Length)];
		}
		Camera.main.audio.PlayOneShot(clipToPlay);
	}

	public void PlayCharacterPose()
	{
		// Resetting the timer stops an idle from cutting into the pose start; states without a
		// start clip are only logged.
		ResetIdleTimer();
		if(poseStartAnimations.ContainsKey(Game.gameState))
		{
			// Legs skip PoseLegsStart and play PoseLegsLoop directly.
			if(Game.gameState == GameState.ZoomedInLegs) // Hack
			{
				animControl.Play3D(Animation3D.PoseLegsLoop, false);
			}
			else
			{
				animControl.Play3D(poseStartAnimations[Game.gameState], false);
			}
		}
		else
		{
			Debug.Log("No pose start animation found for " + Game.gameState);
		}
	}

	public void StopCharacterPose(GameState prevGameState)
	{
		ResetIdleTimer();

		// Leaving EditCharacter has no stop clip; any other previous state must be one of the five
		// zoomed keys.
		if(prevGameState != GameState.EditCharacter)
		{
			animControl.Play3D(poseStopAnimations[prevGameState], false);
		}
	}

	public void FreezeAnimationInPose(string part)
	{
		// The guards here and in ResumeAnimation make repeat calls do nothing. Freezing
		// cross-fades to "Pose" + part + "Freeze" and halts the idle logic in Update.
		if(isFrozen) return;
		isFrozen = true;
		anim.CrossFade("Pose" + part + "Freeze");
	}

	public void ResumeAnimation()
	{
		if(!isFrozen) return;
		isFrozen = false;
		// Stops every clip on the rig; in EditCharacter, Update then sees no playback and starts a
		// still on its next frame.
		anim.Stop();
	}

	/// <summary>
	/// Finds each part by name on every call; ShowCharacter below re-enables the same six
	/// renderers.
	/// </summary>
	void HideCharacter()
	{
		GameObject.Find("ArmL").renderer.enabled = false;
		GameObject.Find ("ArmR").renderer.enabled = false;
		GameObject.Find ("Body").renderer.enabled = false;
		GameObject.Find ("Head").renderer.enabled = false;
		GameObject.Find ("LegL").renderer.enabled = false;
		GameObject.Find ("LegR").renderer.enabled = false;
	}

	void ShowCharacter()
	{
		GameObject.Find("ArmL").renderer.enabled = true;
		GameObject.Find ("ArmR").renderer.enabled = true;
		GameObject.Find ("Body").renderer.enabled = true;
		GameObject.Find ("Head").renderer.enabled = true;
		GameObject.Find ("LegL").renderer.enabled = true;
		GameObject.Find ("LegR").renderer.enabled = true;
	}

	public void ResetRotation()
	{
		// Only raises the flag; Update performs the turn over the following frames.
		resetRotation = true;
	}

	public void ZoomStarted()
	{
		// While set, Update returns before any idle handling.
		isZooming = true;
	}

	public void ZoomEnded()
	{
		isZooming = false;
	}

	public bool Zooming()
	{
		return isZooming;
	}
	
}
