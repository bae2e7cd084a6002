/*
 * Builds a catalogue of Animations3DClass entries in Awake and stores each one in a public static
 * field. Each entry pairs an anim3D name string with a fade time, timed eye and mouth expression
 * lists and, for many entries, an inspector-assigned clip array with a delay. The AudioClip arrays
 * declared first are filled in the Unity inspector and are read only inside Awake, where each
 * entry's sound field is given a reference to one of them. Entries that come in variants are kept
 * in arrays whose slots share one anim3D name and differ in facial timing or clip set. Every
 * static field stays null until an instance of this component runs Awake, and a second instance
 * running Awake replaces every field with fresh objects built from its own clips.
 */
using UnityEngine;
using System;
using LitJson;

/// <summary>
/// A MonoBehaviour that holds inspector-assigned clip arrays and runs Awake. It declares no
/// per-frame methods. Its instance state is only the clip arrays, while the animation entries it
/// builds live in static fields shared by the whole program.
/// </summary>
public class Animation3D : MonoBehaviour
{

	#region INSPECTOR_FIELDS
	
	/// <summary>
	/// Clip arrays assigned in the inspector and handed to entries in Awake. Each field is a whole
	/// array, so one entry can carry several clips. Which clip plays is up to the code that reads
	/// sound. An empty inspector list gives the matching entry an empty clip array.
	/// </summary>
	public AudioClip[] idle5GiggleClip;
	public AudioClip[] idle9Sneeze1Clip;
	public AudioClip[] idle8Breathing2Clip;
	public AudioClip[] idle7Laugh1Clip;
	public AudioClip[] poseArmsReactionClip;

	/// <summary>
	/// The singing and dangle idle clip sets. Awake gives singing a sound delay of 0.0 and dangle a
	/// delay of 0.3, so only the dangle clip starts after the animation does.
	/// </summary>
	public AudioClip[] characterIdle10SingingClip;
	public AudioClip[] characterIdle11DangleClip;

	/// <summary>
	/// Head and chest reaction clips. Each pair feeds a first and a second variant, and the
	/// variants are separate static fields rather than slots of an array, so each clip set maps to
	/// exactly one entry.
	/// </summary>
	public AudioClip[] poseHeadReactionClip;
	public AudioClip[] poseHeadReaction2Clip;
	public AudioClip[] poseChestReactionClip;
	public AudioClip[] poseChestReaction2Clip;



	/// <summary>
	/// The two left-leg sets go to slots 0 and 1 of PoseLeftLegReaction, so swapping them here
	/// swaps which variant sounds which way. The leg-scratch set feeds an entry that Awake marks
	/// with isVoiceSound false.
	/// </summary>
	public AudioClip[] poseLeftLegReactionClip1;
	public AudioClip[] poseLeftLegReactionClip2;
	public AudioClip[] poseRightLegReactionClip;
	public AudioClip[] characterIdle4LegScratchClip;

	/// <summary>
	/// The RunDMC sets go to slots 0 and 1 of PoseReactionRunDMC. The scratch set is shared by all
	/// three CharacterIdle2Scratch variants. The wave set is given only to the second
	/// CharacterIdle6WaveRHand slot.
	/// </summary>
	public AudioClip[] poseReactionRunDMCClip1;
	public AudioClip[] poseReactionRunDMCClip2;
	public AudioClip[] characterIdle2ScratchClip;
	public AudioClip[] characterIdle6WaveRHandClip;

	/// <summary>
	/// Arm reaction clip sets, each assigned to a single-entry static field rather than to an array
	/// of variants.
	/// </summary>
	public AudioClip[] poseLeftArmReactionClip;
	public AudioClip[] poseLeftArmReaction2Clip;
	public AudioClip[] poseRightArmReactionClip;
	public AudioClip[] poseRightArmReaction2Clip;


	/// <summary>
	/// Small rotation clip sets. Small1 Clip1 and Clip2 feed RotateReactionSmall1 slots 0 and 1,
	/// and slot 2 is given no clip set. Small2's two sets feed its two slots. Small3 has one slot
	/// and one set.
	/// </summary>
	public AudioClip[] rotateReactionSmall1Clip1;
	public AudioClip[] rotateReactionSmall1Clip2;
	public AudioClip[] rotateReactionSmall2Clip1;
	public AudioClip[] rotateReactionSmall2Clip2;
	public AudioClip[] rotateReactionSmall3Clip;

	/// <summary>
	/// Big rotation clip sets, one per variant slot: three for RotateReactionBig1, each delayed by
	/// 0.2, and two for RotateReactionBig2, delayed by 0.6 and 0.5.
	/// </summary>
	public AudioClip[] rotateReactionBig1Clip1;
	public AudioClip[] rotateReactionBig1Clip2;
	public AudioClip[] rotateReactionBig1Clip3;
	public AudioClip[] rotateReactionBig2Clip1;
	public AudioClip[] rotateReactionBig2Clip2;


	/// <summary>
	/// Looking idle clip sets. Clip1, Clip2 and Clip3 feed slots 0, 1 and 2 of
	/// CharacterIdle12Looking2 and CharacterIdle13Looking3 in that order, so reordering these
	/// fields changes which face timing a clip plays with.
	/// </summary>
	public AudioClip[] characterIdle12Looking2Clip1;
	public AudioClip[] characterIdle12Looking2Clip2;
	public AudioClip[] characterIdle12Looking2Clip3;
	public AudioClip[] characterIdle13Looking3Clip1;
	public AudioClip[] characterIdle13Looking3Clip2;
	public AudioClip[] characterIdle13Looking3Clip3;
	/// <summary>
	/// Ending clip sets. Each goes to an Ending_ entry that Awake builds with a sound delay of 0.0
	/// and isVoiceSound false.
	/// </summary>
	public AudioClip[] boxEndingHandClip;
	public AudioClip[] boxEndingDoubleHandWaveClip;
	public AudioClip[] boxEndingSaluteClip;
	public AudioClip[] boxEndingSadWaveClip;
	public AudioClip[] boxEndingHandWaveClip;
	public AudioClip[] boxEndingGrumpyHandClip;
	
	/*Box Intro*/
	public AudioClip[] boxIntroBowHandLapClip;
	/// <summary>
	/// Intro clip sets for the bow, stretch and wave entries. Those entries have empty expression
	/// lists, a 0.0 delay and isVoiceSound false, so the clip and the anim3D name are all they
	/// carry beyond the 0.2 fade.
	/// </summary>
	public AudioClip[] boxIntroNamasteClip;
	public AudioClip[] boxIntroBowHandSideClip;
	public AudioClip[] boxIntroStretchLegsClip;
	public AudioClip[] boxIntroStretchBodyClip;
	public AudioClip[] boxIntroStretchArmsClip;
	public AudioClip[] boxIntroWaveHandClip;
	public AudioClip[] boxIntroWaveFingerClip;

	/*Box Cool*/
	public AudioClip[] characterIdle14TigerClip;
	/// <summary>
	/// Tiger and boxing idle clip sets, which Awake delays by 1.0 and 1.3.
	/// </summary>
	public AudioClip[] characterIdle15BoxingClip;



	#endregion
	
	#region STATIC_VARIABLES
	// Character Intro //
	public static Animations3DClass[] Standby;
	/// <summary>
	/// Chest pose start, loop and stop entries. The chest, arm and leg pose entries are built with
	/// empty expression lists and no sound, so only their anim3D names and fade times matter.
	/// </summary>
	public static Animations3DClass PoseChestStart;
	public static Animations3DClass PoseChestLoop;
	public static Animations3DClass PoseChestStop;
	
	
	/// <summary>
	/// Left arm entries follow the start, loop and stop pattern. PoseLeftArmLoop2 to
	/// PoseLeftArmLoop4 are declared further down as separately named alternates.
	/// </summary>
	public static Animations3DClass PoseLeftArmStart;
	public static Animations3DClass PoseLeftArmLoop;
	public static Animations3DClass PoseLeftArmStop;

	/// <summary>
	/// Right arm entries. PoseRightArmLoop is assigned twice in Awake, and the field keeps the
	/// second instance.
	/// </summary>
	public static Animations3DClass PoseRightArmStart;
	public static Animations3DClass PoseRightArmLoop;
	public static Animations3DClass PoseRightArmStop;
	
	/// <summary>
	/// Head entries. The extra head loops declared below, PoseHeadLoop2 to PoseHeadLoop6, are the
	/// only pose loops built with a blink.
	/// </summary>
	public static Animations3DClass PoseHeadStart;
	public static Animations3DClass PoseHeadLoop;
	public static Animations3DClass PoseHeadStop;
	
	/// <summary>
	/// Leg pose entries. PoseLegsStart is the only pose entry whose fade time is 0.8 rather than
	/// 0.5.
	/// </summary>
	public static Animations3DClass PoseLegsStart;
	public static Animations3DClass PoseLegsLoop;
	public static Animations3DClass PoseLegsStop;


	/// <summary>
	/// Alternate loop entries. Each is its own field with a numbered anim3D name, not a slot of an
	/// array, so nothing here picks among them.
	/// </summary>
	public static Animations3DClass PoseHeadLoop2;
	public static Animations3DClass PoseHeadLoop3;
	public static Animations3DClass PoseHeadLoop4;
	public static Animations3DClass PoseHeadLoop5;
	public static Animations3DClass PoseHeadLoop6;

	/// <summary>
	/// Sole extra chest loop, anim3D PoseChestLoop2.
	/// </summary>
	public static Animations3DClass PoseChestLoop2;

	public static Animations3DClass PoseLeftArmLoop2;
	public static Animations3DClass PoseLeftArmLoop3;
	public static Animations3DClass PoseLeftArmLoop4;	
	
	public static Animations3DClass PoseRightArmLoop2;
	public static Animations3DClass PoseRightArmLoop3;
	public static Animations3DClass PoseRightArmLoop4;	

	/// <summary>
	/// Leg loop alternates 2 and 3, built with empty facial lists like the base leg loop.
	/// </summary>
	public static Animations3DClass PoseLegsLoop2;
	public static Animations3DClass PoseLegsLoop3;


	/// <summary>
	/// Intro sequences kept as arrays of variants that share one anim3D name. The slots differ only
	/// in expression timing, and none of them is given a sound.
	/// </summary>
	public static Animations3DClass[] Intro4_Falling;
	public static Animations3DClass[] Intro5_Falling;
	public static Animations3DClass[] Intro_Pointing1;
	public static Animations3DClass[] Intro_Pointing2;
	public static Animations3DClass[] Intro_Pointing3;

    // Character Idle //
	public static Animations3DClass[] CharacterIdle3Breathing1;
	/// <summary>
	/// Idle entries. Array-typed fields hold variants of one animation name, and Awake sizes them
	/// between 2 and 6 slots, so callers must index within those lengths. Single-typed fields hold
	/// one entry each.
	/// </summary>
	public static Animations3DClass CharacterIdle8Breathing2;
	/// <summary>
	/// Three looking variants, none of them given a sound. Their timelines are the longest in this
	/// class, reaching 6.6.
	/// </summary>
	public static Animations3DClass[] CharacterIdle1Looking;
	public static Animations3DClass[] CharacterIdle2Scratch;
	public static Animations3DClass CharacterIdle4LegScratch;
	public static Animations3DClass CharacterIdle5Giggle;
	public static Animations3DClass[] CharacterIdle6WaveRHand;
	public static Animations3DClass CharacterIdle7Laugh1;
	public static Animations3DClass CharacterIdle9Sneeze1;
	public static Animations3DClass CharacterIdle10Singing1;
	public static Animations3DClass CharacterIdle11Dangle1;

	/// <summary>
	/// Two looking idles of three slots each. Every slot has its own clip set and a 0.2 fade.
	/// </summary>
	public static Animations3DClass[] CharacterIdle12Looking2;
	public static Animations3DClass[] CharacterIdle13Looking3;

	/// <summary>
	/// Tiger and boxing idles, both built with a 0.2 fade and an inspector clip set.
	/// </summary>
	public static Animations3DClass CharacterIdle14Tiger;
	public static Animations3DClass CharacterIdle15Boxing;
		
    // Character Reactions //
	public static Animations3DClass PoseChestReaction;
	/// <summary>
	/// Second chest reaction. First and second reaction variants are separate fields here, whereas
	/// the arms, left leg, RunDMC and rotation reactions are arrays.
	/// </summary>
	public static Animations3DClass PoseChestReaction2;
	public static Animations3DClass PoseLeftArmReaction;
	public static Animations3DClass PoseLeftArmReaction2;
	public static Animations3DClass PoseRightArmReaction;
	public static Animations3DClass PoseRightArmReaction2;

	/// <summary>
	/// PoseArmsReaction and PoseLeftLegReaction hold two slots each. PoseLegsReaction and
	/// PoseReactionApplause are built without any sound assignment.
	/// </summary>
	public static Animations3DClass[] PoseArmsReaction;
	public static Animations3DClass[] PoseLeftLegReaction;
	public static Animations3DClass PoseRightLegReaction;
	public static Animations3DClass PoseLegsReaction;
	public static Animations3DClass PoseHeadReaction;
	public static Animations3DClass PoseHeadReaction2;
	public static Animations3DClass[] PoseReactionRunDMC;
	public static Animations3DClass PoseReactionApplause;
	/// <summary>
	/// Rotation reaction arrays. Awake gives Small1, Small2 and Small3 three, two and one slots,
	/// and Big1 and Big2 three and two.
	/// </summary>
	public static Animations3DClass[] RotateReactionSmall1;
	public static Animations3DClass[] RotateReactionSmall2;
	public static Animations3DClass[] RotateReactionSmall3;
	
	public static Animations3DClass[] RotateReactionBig1;
	public static Animations3DClass[] RotateReactionBig2;
	/// <summary>
	/// Ending entries, each built with a 0.2 fade, a clip set, a 0.0 sound delay and isVoiceSound
	/// false.
	/// </summary>
	public static Animations3DClass Ending_Hand;
	public static Animations3DClass Ending_DoubleHandWave;
	public static Animations3DClass Ending_Salute;
	public static Animations3DClass Ending_SadWave;
	public static Animations3DClass Ending_HandWave;
	public static Animations3DClass Ending_GrumpyHand;


	/// <summary>
	/// Intro entries with empty expression lists. They differ from each other only in anim3D name
	/// and clip set.
	/// </summary>
	public static Animations3DClass Intro_BowHandLap;
	public static Animations3DClass Intro_Namaste;
	public static Animations3DClass Intro_BowHandSide;
	public static Animations3DClass Intro_StretchLegs;
	public static Animations3DClass Intro_StretchBody;
	public static Animations3DClass Intro_StretchArms;
	public static Animations3DClass Intro_WaveHand;
	public static Animations3DClass Intro_WaveFinger;

	#endregion///////////////////////////////////////////////////
	
	
	
	/// <summary>
	/// Unity calls Awake once as this component loads, before any Start, so scripts that read these
	/// statics from Start find them filled. Reading them from another script's Awake depends on
	/// execution order. Each entry is made in memory by ScriptableObject.CreateInstance, not loaded
	/// from an asset, and its fields are set right after creation. No block reads another entry, so
	/// the block order does not matter. Where one field is assigned twice, the later assignment is
	/// the one that stays.
	/// </summary>
	void Awake() {
		
		
///////////////////////////Character Intro////////////////////////////////////
		// Breathing 1 //
	CharacterIdle3Breathing1 = new Animations3DClass[6];	
		
	
	
	// Breathing slot 0 is given zero-length eye and mouth arrays. Code that loops over them sees
	// no items instead of a null reference, and the slot schedules no facial change.
	CharacterIdle3Breathing1[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
	// All six breathing slots share this anim3D string, so choosing a slot changes only the face
	// timing and not the animation name.
	CharacterIdle3Breathing1[0].anim3D = "CharacterIdle3Breathing1";
	CharacterIdle3Breathing1[0].fadeTime = 0.5f;
	CharacterIdle3Breathing1[0].faceExprEyes = new Expressions [0] {		};
	CharacterIdle3Breathing1[0].exprTimeEyes = new float []
	{
	};
	

			// Mouth
			CharacterIdle3Breathing1[0].faceExprMouth = new Expressions [0] {		};
			CharacterIdle3Breathing1[0].exprTimeMouth = new float []{

			};


// Slot 1 lists BLINK at 1.7 and NEUTRAL at 1.9. Item i of faceExprEyes is built beside item i of
// exprTimeEyes, and every entry in this method keeps the two arrays the same length, as it does
// for the mouth pair. Adding an expression means adding its time at the same index.
CharacterIdle3Breathing1[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
CharacterIdle3Breathing1[1].anim3D = "CharacterIdle3Breathing1";
CharacterIdle3Breathing1[1].fadeTime = 0.5f;
CharacterIdle3Breathing1[1].faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
CharacterIdle3Breathing1[1].exprTimeEyes = new float []
{
1.7f,1.9f
};


// Mouth
CharacterIdle3Breathing1[1].faceExprMouth = new Expressions [0] {		};
CharacterIdle3Breathing1[1].exprTimeMouth = new float []{

};


// Slot 2 adds a mouth pair, PROUD at 0.2 and NEUTRAL at 2.3, while the eyes list BLINK at 0.8 and
// NEUTRAL at 1.1.
CharacterIdle3Breathing1[2] = ScriptableObject.CreateInstance<Animations3DClass> ();
CharacterIdle3Breathing1[2].anim3D = "CharacterIdle3Breathing1";
CharacterIdle3Breathing1[2].fadeTime = 0.5f;
CharacterIdle3Breathing1[2].faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
CharacterIdle3Breathing1[2].exprTimeEyes = new float []
{
0.8f,1.1f
};


// Mouth
CharacterIdle3Breathing1[2].faceExprMouth = new Expressions [2] {Expressions.PROUD, Expressions.NEUTRAL		};
CharacterIdle3Breathing1[2].exprTimeMouth = new float []{
0.2f,2.3f
};


// Slot 3 lists its blink at 0.4 and 0.6, and PLEASED on the mouth from 0.5 to 2.3.
CharacterIdle3Breathing1[3] = ScriptableObject.CreateInstance<Animations3DClass> ();
CharacterIdle3Breathing1[3].anim3D = "CharacterIdle3Breathing1";
CharacterIdle3Breathing1[3].fadeTime = 0.5f;
CharacterIdle3Breathing1[3].faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
CharacterIdle3Breathing1[3].exprTimeEyes = new float []
{
0.4f,0.6f
};


// Mouth
CharacterIdle3Breathing1[3].faceExprMouth = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
CharacterIdle3Breathing1[3].exprTimeMouth = new float []{
0.5f,2.3f
};


// Slot 4 is the only breathing slot with HAPPY on both eyes and mouth: eyes at 0.4 to 2.1, mouth
// at 0.5 to 1.9.
CharacterIdle3Breathing1[4] = ScriptableObject.CreateInstance<Animations3DClass> ();
CharacterIdle3Breathing1[4].anim3D = "CharacterIdle3Breathing1";
CharacterIdle3Breathing1[4].fadeTime = 0.5f;
CharacterIdle3Breathing1[4].faceExprEyes = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
CharacterIdle3Breathing1[4].exprTimeEyes = new float []
{
0.4f,2.1f
};


// Mouth
CharacterIdle3Breathing1[4].faceExprMouth = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
CharacterIdle3Breathing1[4].exprTimeMouth = new float []{
0.5f,1.9f
};


// The last of six slots. The array was created with length 6, so a seventh variant needs that
// length raised first, or indexing slot 6 throws IndexOutOfRangeException.
CharacterIdle3Breathing1[5] = ScriptableObject.CreateInstance<Animations3DClass> ();
CharacterIdle3Breathing1[5].anim3D = "CharacterIdle3Breathing1";
CharacterIdle3Breathing1[5].fadeTime = 0.5f;
CharacterIdle3Breathing1[5].faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
CharacterIdle3Breathing1[5].exprTimeEyes = new float []
{
0.3f,0.51f
};


// Mouth
CharacterIdle3Breathing1[5].faceExprMouth = new Expressions [0] {		};
CharacterIdle3Breathing1[5].exprTimeMouth = new float []{

};


		// Pose Right Arm Start //
	
	PoseRightArmStart = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Pose entries from here through PoseLegsStop share empty facial lists and set no sound. They
	// differ only in anim3D name and fade time.
	PoseRightArmStart.anim3D = "PoseRightArmStart";
	PoseRightArmStart.fadeTime = 0.5f;
	PoseRightArmStart.faceExprEyes = new Expressions [0] {		};
	PoseRightArmStart.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseRightArmStart.faceExprMouth = new Expressions [0] {		};
			PoseRightArmStart.exprTimeMouth = new float []{

			};

		// Pose Right Arm Stop //
	PoseRightArmStop = ScriptableObject.CreateInstance<Animations3DClass> ();
	// The stop entry is built before the loop. That is harmless, because no block in this method
	// reads another entry.
	PoseRightArmStop.anim3D = "PoseRightArmStop";
	PoseRightArmStop.fadeTime = 0.5f;
	PoseRightArmStop.faceExprEyes = new Expressions [0] {		};
	PoseRightArmStop.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseRightArmStop.faceExprMouth = new Expressions [0] {		};
			PoseRightArmStop.exprTimeMouth = new float []{

			};

		// Pose Right Arm Loop //
	PoseRightArmLoop = ScriptableObject.CreateInstance<Animations3DClass> ();
	// First PoseRightArmLoop instance. The block under Reset Loop assigns the field again, so the
	// object made here is not the one the field holds after Awake.
	PoseRightArmLoop.anim3D = "PoseRightArmLoop";
	PoseRightArmLoop.fadeTime = 0.5f;
	PoseRightArmLoop.faceExprEyes = new Expressions [0] {		};
	PoseRightArmLoop.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseRightArmLoop.faceExprMouth = new Expressions [0] {		};
			PoseRightArmLoop.exprTimeMouth = new float []{

			};

	// Pose Right Arm Loop 2 //
	PoseRightArmLoop2 = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Loops 2 to 4 carry their number in anim3D, so each names a different animation string rather
	// than a variant of PoseRightArmLoop.
	PoseRightArmLoop2.anim3D = "PoseRightArmLoop2";
	PoseRightArmLoop2.fadeTime = 0.5f;
	PoseRightArmLoop2.faceExprEyes = new Expressions [0] {		};
	PoseRightArmLoop2.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseRightArmLoop2.faceExprMouth = new Expressions [0] {		};
			PoseRightArmLoop2.exprTimeMouth = new float []{

			};

	// Pose Right Arm Loop 3 //

	PoseRightArmLoop3 = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Same empty settings and 0.5 fade as loop 2. Only the anim3D name differs.
	PoseRightArmLoop3.anim3D = "PoseRightArmLoop3";
	PoseRightArmLoop3.fadeTime = 0.5f;
	PoseRightArmLoop3.faceExprEyes = new Expressions [0] {		};
	PoseRightArmLoop3.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseRightArmLoop3.faceExprMouth = new Expressions [0] {		};
			PoseRightArmLoop3.exprTimeMouth = new float []{

			};

	// Pose Right Arm Loop 4 //

	PoseRightArmLoop4 = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Last right arm alternate, again with empty facial lists.
	PoseRightArmLoop4.anim3D = "PoseRightArmLoop4";
	PoseRightArmLoop4.fadeTime = 0.5f;
	PoseRightArmLoop4.faceExprEyes = new Expressions [0] {		};
	PoseRightArmLoop4.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseRightArmLoop4.faceExprMouth = new Expressions [0] {		};
			PoseRightArmLoop4.exprTimeMouth = new float []{

			};

		// Reset Loop //
	PoseRightArmLoop = ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseRightArmLoop.anim3D = "PoseRightArmLoop";
	PoseRightArmLoop.fadeTime = 0.5f;
	PoseRightArmLoop.faceExprEyes = new Expressions [0] {		};
	PoseRightArmLoop.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseRightArmLoop.faceExprMouth = new Expressions [0] {		};
			PoseRightArmLoop.exprTimeMouth = new float []{

			};

		// Pose Left Arm Start //
	
	PoseLeftArmStart = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Left arm blocks mirror the right arm ones in the order start, stop, loop, loops 2 to 4. Each
	// field is assigned once.
	PoseLeftArmStart.anim3D = "PoseLeftArmStart";
	PoseLeftArmStart.fadeTime = 0.5f;
	PoseLeftArmStart.faceExprEyes = new Expressions [0] {		};
	PoseLeftArmStart.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseLeftArmStart.faceExprMouth = new Expressions [0] {		};
			PoseLeftArmStart.exprTimeMouth = new float []{

			};

		// Pose Left Arm Stop //
	PoseLeftArmStop = ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseLeftArmStop.anim3D = "PoseLeftArmStop";
	PoseLeftArmStop.fadeTime = 0.5f;
	PoseLeftArmStop.faceExprEyes = new Expressions [0] {		};
	PoseLeftArmStop.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseLeftArmStop.faceExprMouth = new Expressions [0] {		};
			PoseLeftArmStop.exprTimeMouth = new float []{

			};

		// Pose Left Arm Loop //
	PoseLeftArmLoop = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Base left arm loop, empty facial lists and 0.5 fade.
	PoseLeftArmLoop.anim3D = "PoseLeftArmLoop";
	PoseLeftArmLoop.fadeTime = 0.5f;
	PoseLeftArmLoop.faceExprEyes = new Expressions [0] {		};
	PoseLeftArmLoop.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseLeftArmLoop.faceExprMouth = new Expressions [0] {		};
			PoseLeftArmLoop.exprTimeMouth = new float []{

			};

	// Pose Left Arm Loop 2 //
	PoseLeftArmLoop2 = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Left arm alternates 2 to 4 use numbered anim3D names, as the right arm ones do.
	PoseLeftArmLoop2.anim3D = "PoseLeftArmLoop2";
	PoseLeftArmLoop2.fadeTime = 0.5f;
	PoseLeftArmLoop2.faceExprEyes = new Expressions [0] {		};
	PoseLeftArmLoop2.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseLeftArmLoop2.faceExprMouth = new Expressions [0] {		};
			PoseLeftArmLoop2.exprTimeMouth = new float []{

			};

	// Pose Left Arm Loop 3 //

	PoseLeftArmLoop3 = ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseLeftArmLoop3.anim3D = "PoseLeftArmLoop3";
	PoseLeftArmLoop3.fadeTime = 0.5f;
	PoseLeftArmLoop3.faceExprEyes = new Expressions [0] {		};
	PoseLeftArmLoop3.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseLeftArmLoop3.faceExprMouth = new Expressions [0] {		};
			PoseLeftArmLoop3.exprTimeMouth = new float []{

			};

	// Pose Left Arm Loop 4 //

	PoseLeftArmLoop4 = ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseLeftArmLoop4.anim3D = "PoseLeftArmLoop4";
	PoseLeftArmLoop4.fadeTime = 0.5f;
	PoseLeftArmLoop4.faceExprEyes = new Expressions [0] {		};
	PoseLeftArmLoop4.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseLeftArmLoop4.faceExprMouth = new Expressions [0] {		};
			PoseLeftArmLoop4.exprTimeMouth = new float []{

			};


		// Pose Head Stop //
			PoseHeadStop = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Head entries are built in the order stop, start, loop, then loops 2 to 6. The base
			// three have empty facial lists.
			PoseHeadStop.anim3D = "PoseHeadStop";
			PoseHeadStop.fadeTime = 0.5f;
			PoseHeadStop.faceExprEyes = new Expressions [0] {		};
			PoseHeadStop.exprTimeEyes = new float []
			{
			};
			

					// Mouth
					PoseHeadStop.faceExprMouth = new Expressions [0] {		};
					PoseHeadStop.exprTimeMouth = new float []{

					};
				// Start
			PoseHeadStart = ScriptableObject.CreateInstance<Animations3DClass> ();
			PoseHeadStart.anim3D = "PoseHeadStart";
			PoseHeadStart.fadeTime = 0.5f;
			PoseHeadStart.faceExprEyes = new Expressions [0] {		};
			PoseHeadStart.exprTimeEyes = new float []
			{
			};
			

					// Mouth
					PoseHeadStart.faceExprMouth = new Expressions [0] {		};
					PoseHeadStart.exprTimeMouth = new float []{

					};
				// Loop
			PoseHeadLoop = ScriptableObject.CreateInstance<Animations3DClass> ();
			PoseHeadLoop.anim3D = "PoseHeadLoop";
			PoseHeadLoop.fadeTime = 0.5f;
			PoseHeadLoop.faceExprEyes = new Expressions [0] {		};
			PoseHeadLoop.exprTimeEyes = new float []
			{
			};
			

					// Mouth
					PoseHeadLoop.faceExprMouth = new Expressions [0] {		};
					PoseHeadLoop.exprTimeMouth = new float []{

					};
				// Head loops 2 to 6 are the only pose entries with facial timing. Each schedules
				// one BLINK and then NEUTRAL with an empty mouth, here at 0.1 and 0.3.
				PoseHeadLoop2 = ScriptableObject.CreateInstance<Animations3DClass> ();
				PoseHeadLoop2.anim3D = "PoseHeadLoop2";
				PoseHeadLoop2.fadeTime = 0.5f;
				PoseHeadLoop2.faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
				PoseHeadLoop2.exprTimeEyes = new float []
				{
				0.1f,0.3f
				};
				

				// Mouth
				PoseHeadLoop2.faceExprMouth = new Expressions [0] {		};
				PoseHeadLoop2.exprTimeMouth = new float []{

				};
				// Blink listed at 0.6 and 0.8, the latest window among the head loops.
				PoseHeadLoop3 = ScriptableObject.CreateInstance<Animations3DClass> ();
				PoseHeadLoop3.anim3D = "PoseHeadLoop3";
				PoseHeadLoop3.fadeTime = 0.5f;
				PoseHeadLoop3.faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
				PoseHeadLoop3.exprTimeEyes = new float []
				{
				0.6f,0.8f
				};
				

				// Mouth
				PoseHeadLoop3.faceExprMouth = new Expressions [0] {		};
				PoseHeadLoop3.exprTimeMouth = new float []{

				};
				// Blink listed at 0.2 and 0.4.
				PoseHeadLoop4 = ScriptableObject.CreateInstance<Animations3DClass> ();
				PoseHeadLoop4.anim3D = "PoseHeadLoop4";
				PoseHeadLoop4.fadeTime = 0.5f;
				PoseHeadLoop4.faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
				PoseHeadLoop4.exprTimeEyes = new float []
				{
				0.2f,0.4f
				};
				

				// Mouth
				PoseHeadLoop4.faceExprMouth = new Expressions [0] {		};
				PoseHeadLoop4.exprTimeMouth = new float []{

				};
				// Same 0.1 to 0.3 window as loop 2, but under its own anim3D name.
				PoseHeadLoop5 = ScriptableObject.CreateInstance<Animations3DClass> ();
				PoseHeadLoop5.anim3D = "PoseHeadLoop5";
				PoseHeadLoop5.fadeTime = 0.5f;
				PoseHeadLoop5.faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
				PoseHeadLoop5.exprTimeEyes = new float []
				{
				0.1f,0.3f
				};
				

				// Mouth
				PoseHeadLoop5.faceExprMouth = new Expressions [0] {		};
				PoseHeadLoop5.exprTimeMouth = new float []{

				};
				// Blink listed at 0.3 and 0.6, the widest head loop window.
				PoseHeadLoop6 = ScriptableObject.CreateInstance<Animations3DClass> ();
				PoseHeadLoop6.anim3D = "PoseHeadLoop6";
				PoseHeadLoop6.fadeTime = 0.5f;
				PoseHeadLoop6.faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
				PoseHeadLoop6.exprTimeEyes = new float []
				{
				0.3f,0.6f
				};
				

				// Mouth
				PoseHeadLoop6.faceExprMouth = new Expressions [0] {		};
				PoseHeadLoop6.exprTimeMouth = new float []{

				};
		
		// Pose Chest Stop //
			PoseChestStop = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Chest blocks run stop, start, loop and loop 2. All have empty facial lists and a 0.5
			// fade.
			PoseChestStop.anim3D = "PoseChestStop";
			PoseChestStop.fadeTime = 0.5f;
			PoseChestStop.faceExprEyes = new Expressions [0] {		};
			PoseChestStop.exprTimeEyes = new float []
			{
			};
			

					// Mouth
					PoseChestStop.faceExprMouth = new Expressions [0] {		};
					PoseChestStop.exprTimeMouth = new float []{

					};

		// Pose Chest Start //
	
	PoseChestStart = ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseChestStart.anim3D = "PoseChestStart";
	PoseChestStart.fadeTime = 0.5f;
	PoseChestStart.faceExprEyes = new Expressions [0] {		};
	PoseChestStart.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseChestStart.faceExprMouth = new Expressions [0] {		};
			PoseChestStart.exprTimeMouth = new float []{

			};

		// Loop 1 //
	PoseChestLoop = ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseChestLoop.anim3D = "PoseChestLoop";
	PoseChestLoop.fadeTime = 0.5f;
	PoseChestLoop.faceExprEyes = new Expressions [0] {		};
	PoseChestLoop.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseChestLoop.faceExprMouth = new Expressions [0] {		};
			PoseChestLoop.exprTimeMouth = new float []{

			};

		// Loop 2 //
	PoseChestLoop2 = ScriptableObject.CreateInstance<Animations3DClass> ();
	// PoseChestLoop2 is the only chest alternate, matching the single extra chest field declared
	// above.
	PoseChestLoop2.anim3D = "PoseChestLoop2";
	PoseChestLoop2.fadeTime = 0.5f;
	PoseChestLoop2.faceExprEyes = new Expressions [0] {		};
	PoseChestLoop2.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseChestLoop2.faceExprMouth = new Expressions [0] {		};
			PoseChestLoop2.exprTimeMouth = new float []{

			};

		// Pose Legs Loop //
	PoseLegsLoop = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Leg loops are built before leg start and stop, which has no effect because the blocks are
	// independent.
	PoseLegsLoop.anim3D = "PoseLegsLoop";
	PoseLegsLoop.fadeTime = 0.5f;
	PoseLegsLoop.faceExprEyes = new Expressions [0] {		};
	PoseLegsLoop.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseLegsLoop.faceExprMouth = new Expressions [0] {		};
			PoseLegsLoop.exprTimeMouth = new float []{

			};

		// Pose Legs Loop2 //
	PoseLegsLoop2 = ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseLegsLoop2.anim3D = "PoseLegsLoop2";
	PoseLegsLoop2.fadeTime = 0.5f;
	PoseLegsLoop2.faceExprEyes = new Expressions [0] {		};
	PoseLegsLoop2.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseLegsLoop2.faceExprMouth = new Expressions [0] {		};
			PoseLegsLoop2.exprTimeMouth = new float []{

			};

		// Pose Legs Loop3 //
	PoseLegsLoop3 = ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseLegsLoop3.anim3D = "PoseLegsLoop3";
	PoseLegsLoop3.fadeTime = 0.5f;
	PoseLegsLoop3.faceExprEyes = new Expressions [0] {		};
	PoseLegsLoop3.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseLegsLoop3.faceExprMouth = new Expressions [0] {		};
			PoseLegsLoop3.exprTimeMouth = new float []{

			};

		// Pose Legs Start //
	
	PoseLegsStart = ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseLegsStart.anim3D = "PoseLegsStart";
	// 0.8 is the only pose fade time in this method that is not 0.5.
	PoseLegsStart.fadeTime = 0.8f;
	PoseLegsStart.faceExprEyes = new Expressions [0] {		};
	PoseLegsStart.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseLegsStart.faceExprMouth = new Expressions [0] {		};
			PoseLegsStart.exprTimeMouth = new float []{

			};

		// Pose Legs Stop //
	
	PoseLegsStop = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Final pose block. From here on, entries start to carry facial timing.
	PoseLegsStop.anim3D = "PoseLegsStop";
	PoseLegsStop.fadeTime = 0.5f;
	PoseLegsStop.faceExprEyes = new Expressions [0] {		};
	PoseLegsStop.exprTimeEyes = new float []
	{
	};
	

			// Mouth
			PoseLegsStop.faceExprMouth = new Expressions [0] {		};
			PoseLegsStop.exprTimeMouth = new float []{

			};
		
		
		//Intro//
		
		// Standby 1 //
	Standby = new Animations3DClass[2];
	
	// Standby has two slots that share one anim3D name. Slot 0 lists BLINK at 0.2 and NEUTRAL at
	// 0.4.
	Standby[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
	Standby[0].anim3D = "Standby";
	Standby[0].fadeTime = 0.5f;
	Standby[0].faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
	Standby[0].exprTimeEyes = new float []
	{
	0.2f,0.4f
	};
	

			// Mouth
			Standby[0].faceExprMouth = new Expressions [0] {		};
			Standby[0].exprTimeMouth = new float []{

			};
	
	// Slot 1 has no facial change. The array has length 2, so valid indices are 0 and 1.
	Standby[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
	Standby[1].anim3D = "Standby";
	Standby[1].fadeTime = 0.5f;
	Standby[1].faceExprEyes = new Expressions [0] {		};
	Standby[1].exprTimeEyes = new float []
	{
	};
	

			// Mouth
			Standby[1].faceExprMouth = new Expressions [0] {		};
			Standby[1].exprTimeMouth = new float []{

			};
		
///////////////////////////Reactions////////////////////////////////////

		// Pose Chest Reaction //
	PoseChestReaction = ScriptableObject.CreateInstance<Animations3DClass> ();
	// First reaction with sound. Its four-item lists interleave two expressions with NEUTRAL: eyes
	// BLINK 0.1, NEUTRAL 0.3, HAPPY 2, NEUTRAL 3.7, and mouth PLEASED 0.3, NEUTRAL 1.8, HAPPY 2,
	// NEUTRAL 3.6.
	PoseChestReaction.anim3D = "PoseChestReaction";
	PoseChestReaction.fadeTime = 0.5f;
	PoseChestReaction.faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL	};
	PoseChestReaction.exprTimeEyes = new float []
	{
	0.1f,0.3f,2f,3.7f
	};
	

			// Mouth
			PoseChestReaction.faceExprMouth = new Expressions [4] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL	};
			PoseChestReaction.exprTimeMouth = new float []{
			0.3f,1.8f,2f,3.6f
			};
			// Stores a reference to the inspector array, so this entry and poseChestReactionClip
			// name one array object. Later changes to that array's elements are seen through the
			// entry.
			PoseChestReaction.sound = poseChestReactionClip;
			// The clip set is delayed by 0.5, while the expression times are listed separately in
			// the arrays above.
			PoseChestReaction.soundDelay= 0.5f;

		// Pose Chest Reaction 2 //
	PoseChestReaction2 = ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseChestReaction2.anim3D = "PoseChestReaction2";
	// The second chest reaction uses a 0.2 fade where the first uses 0.5.
	PoseChestReaction2.fadeTime = 0.2f;
	PoseChestReaction2.faceExprEyes = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
	PoseChestReaction2.exprTimeEyes = new float []
	{
	0.2f,2.2f
	};
	

			// Mouth
			PoseChestReaction2.faceExprMouth = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
			// The times 0 and 1 are integer literals that the float array initializer converts, so
			// PLEASED is listed at 0.0 and NEUTRAL at 1.0.
			PoseChestReaction2.exprTimeMouth = new float []{
			0,1
			};
			PoseChestReaction2.sound = poseChestReaction2Clip;
			PoseChestReaction2.soundDelay= 0.2f;
		
		
		// Pose Head Reaction 1 //
	PoseHeadReaction = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Head reaction 1. Eyes BLINK from 0.1 to 0.3, then PROUD from 2.1 to 3.2. Mouth SURPRISED
	// from 0.2 to 1, then PLEASED from 1.9 to 3.3. The clip set follows at 0.45.
	PoseHeadReaction.anim3D = "PoseHeadReaction";
	PoseHeadReaction.fadeTime = 0.5f;
	PoseHeadReaction.faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.PROUD, Expressions.NEUTRAL	};
	PoseHeadReaction.exprTimeEyes = new float []
	{
	0.1f,0.3f,2.1f,3.2f
	};
	

			// Mouth
			PoseHeadReaction.faceExprMouth = new Expressions [4] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.PLEASED, Expressions.NEUTRAL	};
			PoseHeadReaction.exprTimeMouth = new float []{
			0.2f,1,1.9f,3.3f
			};
			PoseHeadReaction.sound = poseHeadReactionClip;
			PoseHeadReaction.soundDelay= 0.45f;
			
		
		
		
		// Pose Head Reaction 2 //
	PoseHeadReaction2 = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Two eye items and four mouth items. The eye and mouth lists are independent of each other,
	// and only each list and its own time array must match in length.
	PoseHeadReaction2.anim3D = "PoseHeadReaction2";
	PoseHeadReaction2.fadeTime = 0.2f;
	PoseHeadReaction2.faceExprEyes = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
	PoseHeadReaction2.exprTimeEyes = new float []
	{
	0.1f,1.5f
	};
	

			// Mouth
			PoseHeadReaction2.faceExprMouth = new Expressions [4] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.PROUD, Expressions.NEUTRAL		};
			PoseHeadReaction2.exprTimeMouth = new float []{
			0.2f,1.5f,1.8f,2.6f
			};
			PoseHeadReaction2.sound = poseHeadReaction2Clip;
			// A delay of 1.9 is the largest sound delay in this method, and it falls after both
			// mouth expressions have started at 0.2 and 1.8.
			PoseHeadReaction2.soundDelay= 1.9f;
					
		// Pose Left Arm Reaction //
	PoseLeftArmReaction = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Eyes PLEASED from 0.3 to 1.3, then BLINK at 1.7 with NEUTRAL at 1.9. Mouth PROUD from 0.4 to
	// 1.5. The clip set follows at 0.7.
	PoseLeftArmReaction.anim3D = "PoseLeftArmReaction";
	PoseLeftArmReaction.fadeTime = 0.5f;
	PoseLeftArmReaction.faceExprEyes = new Expressions [4] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL	};
	PoseLeftArmReaction.exprTimeEyes = new float []
	{
	0.3f,1.3f,1.7f,1.9f
	};


			// Mouth
			PoseLeftArmReaction.faceExprMouth = new Expressions [2] {Expressions.PROUD, Expressions.NEUTRAL		};
			PoseLeftArmReaction.exprTimeMouth = new float []{
			0.4f,1.5f
			};
			PoseLeftArmReaction.sound = poseLeftArmReactionClip;
			PoseLeftArmReaction.soundDelay= 0.7f;
			
		// Pose Left Arm Reaction2 //
	PoseLeftArmReaction2 = ScriptableObject.CreateInstance<Animations3DClass> ();
	// PLEASED on eyes from 0.3 to 2.3 and on the mouth from 0.8 to 1.9. The clip set follows at
	// 1.1.
	PoseLeftArmReaction2.anim3D = "PoseLeftArmReaction2";
	PoseLeftArmReaction2.fadeTime = 0.5f;
	PoseLeftArmReaction2.faceExprEyes = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
	PoseLeftArmReaction2.exprTimeEyes = new float []
	{
	0.3f,2.3f
	};


			// Mouth
			PoseLeftArmReaction2.faceExprMouth = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
			PoseLeftArmReaction2.exprTimeMouth = new float []{
			0.8f,1.9f
			};
			PoseLeftArmReaction2.sound = poseLeftArmReaction2Clip;
			PoseLeftArmReaction2.soundDelay= 1.1f;
			
		// Pose Right Arm Reaction //
	PoseRightArmReaction = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Eyes SURPRISED from 0.1 to 2.1. Mouth SURPRISED, then PROUD from 1.8 to 3.2. The clip set
	// follows at 0.7.
	PoseRightArmReaction.anim3D = "PoseRightArmReaction";
	PoseRightArmReaction.fadeTime = 0.5f;
	PoseRightArmReaction.faceExprEyes = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
	PoseRightArmReaction.exprTimeEyes = new float []
	{
	0.1f,2.1f
	};


			// Mouth
			PoseRightArmReaction.faceExprMouth = new Expressions [4] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.PROUD, Expressions.NEUTRAL		};
			PoseRightArmReaction.exprTimeMouth = new float []{
			0.5f,1.5f,1.8f,3.2f
			};
			PoseRightArmReaction.sound = poseRightArmReactionClip;
			PoseRightArmReaction.soundDelay= 0.7f;
		
		
		// Pose Right Arm Reaction2 //
	PoseRightArmReaction2 = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Eyes HAPPY from 0.9 to 2.5. Mouth PLEASED, then PROUD. The clip set follows at 1.2.
	PoseRightArmReaction2.anim3D = "PoseRightArmReaction2";
	PoseRightArmReaction2.fadeTime = 0.5f;
	PoseRightArmReaction2.faceExprEyes = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
	PoseRightArmReaction2.exprTimeEyes = new float []
	{
	0.9f,2.5f
	};


			// Mouth
			PoseRightArmReaction2.faceExprMouth = new Expressions [4] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.PROUD, Expressions.NEUTRAL		};
			PoseRightArmReaction2.exprTimeMouth = new float []{
			0.2f,0.7f,1.1f,2.1f
			};
			PoseRightArmReaction2.sound = poseRightArmReaction2Clip;
			PoseRightArmReaction2.soundDelay= 1.2f;
		
			// Pose Arms Reaction 1 //
	PoseArmsReaction = new Animations3DClass[2];
	// The two arms slots share anim3D PoseArmsReaction1, the same eye timing and the same clip set
	// at 0.9. They differ only in mouth expressions and times.
	PoseArmsReaction[0]= ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseArmsReaction[0].anim3D="PoseArmsReaction1";
	PoseArmsReaction[0].fadeTime= 0.5f;
	PoseArmsReaction[0].faceExprEyes = new Expressions [4] {Expressions.HAPPY, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL	};
	PoseArmsReaction[0].exprTimeEyes = new float []
	{
	0.9f,2f,2.4f,3.7f
	};
	

			// Mouth
			PoseArmsReaction[0].faceExprMouth = new Expressions [4] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.PROUD, Expressions.NEUTRAL	};
			PoseArmsReaction[0].exprTimeMouth = new float []{
			0.3f,2,2.4f,3.8f
			};
			PoseArmsReaction[0].sound = poseArmsReactionClip;
			PoseArmsReaction[0].soundDelay= 0.9f;
		
		// NEW // Pose Arms Reaction 1 //
	PoseArmsReaction[1]= ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseArmsReaction[1].anim3D="PoseArmsReaction1";
	PoseArmsReaction[1].fadeTime= 0.5f;
	PoseArmsReaction[1].faceExprEyes = new Expressions [4] {Expressions.HAPPY, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL	};
	PoseArmsReaction[1].exprTimeEyes = new float []
	{
	0.9f,2f,2.4f,3.7f
	};
	

			// Mouth
			PoseArmsReaction[1].faceExprMouth = new Expressions [4] {Expressions.DISAPPOINTED, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL	};
			PoseArmsReaction[1].exprTimeMouth = new float []{
			0.7f,1.95f,2.1f,3.8f
			};
			// This is the same array object given to slot 0, so both slots draw from one clip set.
			PoseArmsReaction[1].sound = poseArmsReactionClip;
			PoseArmsReaction[1].soundDelay= 0.9f;



		// Pose Left Leg Reaction //
	PoseLeftLegReaction = new Animations3DClass[2];
	// The left leg slots share anim3D PoseLeftLegReaction but take different clip sets, Clip1 here
	// and Clip2 in slot 1, with delays of 0.5 and 0.6.
	PoseLeftLegReaction[0]= ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseLeftLegReaction[0].anim3D="PoseLeftLegReaction";
	PoseLeftLegReaction[0].fadeTime= 0.5f;
	PoseLeftLegReaction[0].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL	};
	PoseLeftLegReaction[0].exprTimeEyes = new float []
	{
	0.1f,0.3f,2,2.8f
	};
	

			// Mouth
			PoseLeftLegReaction[0].faceExprMouth = new Expressions [4] {Expressions.PROUD, Expressions.NEUTRAL, Expressions.PLEASED, Expressions.NEUTRAL	};
			// PROUD is listed at 0, the very start of the entry, and NEUTRAL follows at 1.2.
			PoseLeftLegReaction[0].exprTimeMouth = new float []{
			0,1.2f,1.3f,2.8f
			};
			PoseLeftLegReaction[0].sound = poseLeftLegReactionClip1;
			PoseLeftLegReaction[0].soundDelay= 0.5f;
			
		// NEW // Pose Left Leg Reaction //
	PoseLeftLegReaction[1]= ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseLeftLegReaction[1].anim3D="PoseLeftLegReaction";
	PoseLeftLegReaction[1].fadeTime= 0.5f;
	PoseLeftLegReaction[1].faceExprEyes = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
	PoseLeftLegReaction[1].exprTimeEyes = new float []
	{
	0.15f,1.3f
	};
	

			// Mouth
			PoseLeftLegReaction[1].faceExprMouth = new Expressions [4] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.PLEASED, Expressions.NEUTRAL	};
			PoseLeftLegReaction[1].exprTimeMouth = new float []{
			0.4f,1.2f,1.5f,2.5f
			};
			PoseLeftLegReaction[1].sound = poseLeftLegReactionClip2;
			PoseLeftLegReaction[1].soundDelay= 0.6f;
			
			
		// Pose Right Leg Reaction //
	PoseRightLegReaction = ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseRightLegReaction.anim3D = "PoseRightLegReaction";
	PoseRightLegReaction.fadeTime = 0.5f;
	PoseRightLegReaction.faceExprEyes = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
	PoseRightLegReaction.exprTimeEyes = new float []
	{
	0.3f,2.1f
	};
	

			// Mouth
			PoseRightLegReaction.faceExprMouth = new Expressions [4] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL	};
			PoseRightLegReaction.exprTimeMouth = new float []{
			0.6f,1.4f,1.65f,3
			};
			PoseRightLegReaction.sound = poseRightLegReactionClip;
			PoseRightLegReaction.soundDelay= 0.8f;
			
		// Pose Legs Reaction //
	PoseLegsReaction = ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseLegsReaction.anim3D = "PoseLegsReaction";
	PoseLegsReaction.fadeTime = 0.5f;
	PoseLegsReaction.faceExprEyes = new Expressions [6] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL	};
	PoseLegsReaction.exprTimeEyes = new float []
	{
	0.15f,1.1f,3.15f,3.3f,4.2f,4.7f
	};
	

			// Mouth
			PoseLegsReaction.faceExprMouth = new Expressions [6] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.PLEASED, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL	};
			PoseLegsReaction.exprTimeMouth = new float []{
			0.4f,1.8f,2f,3.9f,4.3f,5.85f
			};
			
			
			
		
		
		///////////////////////////Character Idle////////////////////////////////////
					// Character Idle 2 - Scratch//
		
		
	CharacterIdle2Scratch = new Animations3DClass[3];	
	
	// The three scratch slots share anim3D, the characterIdle2ScratchClip set and a 1.5 delay, and
	// each sets isVoiceSound false. Only the face timing differs.
	CharacterIdle2Scratch[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
	CharacterIdle2Scratch[0].anim3D = "CharacterIdle2Scratch";
	CharacterIdle2Scratch[0].fadeTime = 0.5f;
	CharacterIdle2Scratch[0].faceExprEyes = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
	CharacterIdle2Scratch[0].exprTimeEyes = new float []
	{
	0.9f,3.1f
	};

			// Mouth
			CharacterIdle2Scratch[0].faceExprMouth = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
			CharacterIdle2Scratch[0].exprTimeMouth = new float []{
			1.2f,3
			};
			CharacterIdle2Scratch[0].sound = characterIdle2ScratchClip;
			CharacterIdle2Scratch[0].soundDelay= 1.5f;
			// isVoiceSound is set only on some entries. Entries that never set it keep the class
			// default, so a new non-voice entry needs this assignment.
			CharacterIdle2Scratch[0].isVoiceSound = false;
	// Slot 1 lists eyes BLINK from 0.1 to 0.3, then HAPPY from 1.1 to 2.7, and mouth DISAPPOINTED
	// from 1 to 2.7.
	CharacterIdle2Scratch[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
	CharacterIdle2Scratch[1].anim3D = "CharacterIdle2Scratch";
	CharacterIdle2Scratch[1].fadeTime = 0.5f;
	CharacterIdle2Scratch[1].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL		};
	CharacterIdle2Scratch[1].exprTimeEyes = new float []
	{
	0.1f,0.3f,1.1f,2.7f
	};

			// Mouth
			CharacterIdle2Scratch[1].faceExprMouth = new Expressions [2] {Expressions.DISAPPOINTED, Expressions.NEUTRAL		};
			CharacterIdle2Scratch[1].exprTimeMouth = new float []{
			1,2.7f
			};
			CharacterIdle2Scratch[1].sound = characterIdle2ScratchClip;
			CharacterIdle2Scratch[1].soundDelay= 1.5f;
			CharacterIdle2Scratch[1].isVoiceSound = false;


	// Slot 2 has two blinks, at 0.4 to 0.6 and at 1.1 to 2.5, and PROUD on the mouth from 1.2 to
	// 3.1.
	CharacterIdle2Scratch[2] = ScriptableObject.CreateInstance<Animations3DClass> ();
	CharacterIdle2Scratch[2].anim3D = "CharacterIdle2Scratch";
	CharacterIdle2Scratch[2].fadeTime = 0.5f;
	CharacterIdle2Scratch[2].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
	CharacterIdle2Scratch[2].exprTimeEyes = new float []
	{
	0.4f,0.6f,1.1f,2.5f
	};

			// Mouth
			CharacterIdle2Scratch[2].faceExprMouth = new Expressions [2] {Expressions.PROUD, Expressions.NEUTRAL		};
			CharacterIdle2Scratch[2].exprTimeMouth = new float []{
			1.2f,3.1f
			};
			CharacterIdle2Scratch[2].sound = characterIdle2ScratchClip;
			CharacterIdle2Scratch[2].soundDelay= 1.5f;
			CharacterIdle2Scratch[2].isVoiceSound = false;
			
			
			
		// Character Idle 1 - Looking //
			
	CharacterIdle1Looking = new Animations3DClass[3];
	
	// Looking slot 0 lists eight eye items, three blinks followed by NEUTRAL at 6.3 and NEUTRAL at
	// 6.6. No sound is assigned to any of the three slots.
	CharacterIdle1Looking[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
	CharacterIdle1Looking[0].anim3D = "CharacterIdle1Looking";
	CharacterIdle1Looking[0].fadeTime = 0.5f;
	CharacterIdle1Looking[0].faceExprEyes = new Expressions [8] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL, Expressions.NEUTRAL, Expressions.NEUTRAL		};
	CharacterIdle1Looking[0].exprTimeEyes = new float []
	{
	1.2f,1.4f,3.3f,3.5f,3.8f,4f,6.3f,6.6f
	};
			// Mouth
			CharacterIdle1Looking[0].faceExprMouth = new Expressions [4] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.PROUD, Expressions.NEUTRAL		};
			CharacterIdle1Looking[0].exprTimeMouth = new float []{
			1.4f,3,3.8f,6.6f
			};
	// Slot 1 opens with SURPRISED from 1.3 to 2.5, then two blinks at 3.2 and 5.5.
	CharacterIdle1Looking[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
	CharacterIdle1Looking[1].anim3D = "CharacterIdle1Looking";
	CharacterIdle1Looking[1].fadeTime = 0.5f;
	CharacterIdle1Looking[1].faceExprEyes = new Expressions [6] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
	CharacterIdle1Looking[1].exprTimeEyes = new float []
	{
	1.3f,2.5f,3.2f,3.4f,5.5f,5.7f
	};
			// Mouth
			CharacterIdle1Looking[1].faceExprMouth = new Expressions [4] {Expressions.PROUD, Expressions.NEUTRAL, Expressions.PLEASED, Expressions.NEUTRAL		};
			CharacterIdle1Looking[1].exprTimeMouth = new float []{
			1.3f,3,3.2f,5.5f
			};
	
	// The eye times 1, 3 and 6 are integer literals converted to float, alongside 4.2, 5.6 and
	// 6.2.
	CharacterIdle1Looking[2] = ScriptableObject.CreateInstance<Animations3DClass> ();
	CharacterIdle1Looking[2].anim3D = "CharacterIdle1Looking";
	CharacterIdle1Looking[2].fadeTime = 0.5f;
	CharacterIdle1Looking[2].faceExprEyes = new Expressions [6] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
	CharacterIdle1Looking[2].exprTimeEyes = new float []
	{
	1,3,4.2f,5.6f,6,6.2f
	};
			// Mouth
			CharacterIdle1Looking[2].faceExprMouth = new Expressions [4] {Expressions.DISAPPOINTED, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL		};
			CharacterIdle1Looking[2].exprTimeMouth = new float []{
			1.2f,3,4,5.6f
			};
			
					
					
					// Character Idle 6 - Wave //
					
					CharacterIdle6WaveRHand = new Animations3DClass[2];
					
					// Wave slot 0 is given no sound, while slot 1 takes the wave clip set at 1.0.
					// Slot 0's sound field therefore stays at the Animations3DClass default.
					CharacterIdle6WaveRHand[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
					CharacterIdle6WaveRHand[0].anim3D = "CharacterIdle6WaveRHand";
					CharacterIdle6WaveRHand[0].fadeTime = 0.5f;
					CharacterIdle6WaveRHand[0].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
					CharacterIdle6WaveRHand[0].exprTimeEyes = new float []
					{
					0.2f,0.4f,2.4f,2.6f
					};

							// Mouth
							CharacterIdle6WaveRHand[0].faceExprMouth = new Expressions [4] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.PROUD, Expressions.NEUTRAL		};
							CharacterIdle6WaveRHand[0].exprTimeMouth = new float []{
							0.4f,2,2.4f,3.4f
							};
	
					// Same eye timing as slot 0. The mouth adds a third change, PLEASED from 1.4
					// to 3.4.
					CharacterIdle6WaveRHand[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
					CharacterIdle6WaveRHand[1].anim3D = "CharacterIdle6WaveRHand";
					CharacterIdle6WaveRHand[1].fadeTime = 0.5f;
					CharacterIdle6WaveRHand[1].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
					CharacterIdle6WaveRHand[1].exprTimeEyes = new float []
					{
					0.2f,0.4f,2.4f,2.6f
					};

							// Mouth
							CharacterIdle6WaveRHand[1].faceExprMouth = new Expressions [6] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.PROUD, Expressions.NEUTRAL, Expressions.PLEASED, Expressions.NEUTRAL		};
							CharacterIdle6WaveRHand[1].exprTimeMouth = new float []{
							0,0.4f,0.8f,1.1f,1.4f,3.4f
							};
					CharacterIdle6WaveRHand[1].sound = characterIdle6WaveRHandClip;
					CharacterIdle6WaveRHand[1].soundDelay= 1.0f;
		
					// Character Idle 7 Laugh //
			CharacterIdle7Laugh1 = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Laugh: eyes HAPPY from 0.1 to 1.7, mouth PLEASED from 0 to 0.2 and then HAPPY from
			// 0.5 to 1.8. The clip set follows at 0.15.
			CharacterIdle7Laugh1.anim3D = "CharacterIdle7Laugh1";
			CharacterIdle7Laugh1.fadeTime = 0.5f;
			CharacterIdle7Laugh1.faceExprEyes = new Expressions [4] {Expressions.HAPPY, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
			CharacterIdle7Laugh1.exprTimeEyes = new float []
			{
			0.1f,1.7f,2f,2.2f
			};

					// Mouth
					CharacterIdle7Laugh1.faceExprMouth = new Expressions [4] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL		};
					CharacterIdle7Laugh1.exprTimeMouth = new float []{
					0,0.2f,0.5f,1.8f
					};
					CharacterIdle7Laugh1.sound = idle7Laugh1Clip;
					CharacterIdle7Laugh1.soundDelay= 0.15f;
					
					
					
					// Character Idle 8 - Breathing 2//
			CharacterIdle8Breathing2 = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Mouth SURPRISED three times, at 0.7, 2.1 and 3.9, each followed by NEUTRAL. A delay
			// of 0.0 starts the clip set at once.
			CharacterIdle8Breathing2.anim3D = "CharacterIdle8Breathing2";
			CharacterIdle8Breathing2.fadeTime = 0.5f;
			CharacterIdle8Breathing2.faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
			CharacterIdle8Breathing2.exprTimeEyes = new float []
			{
			0.9f,3.4f,4.8f,5
			};

					// Mouth
					CharacterIdle8Breathing2.faceExprMouth = new Expressions [6] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.SURPRISED, Expressions.NEUTRAL		};
					CharacterIdle8Breathing2.exprTimeMouth = new float []{
					0.7f,1.7f,2.1f,3.1f,3.9f,4.8f
					};
					CharacterIdle8Breathing2.sound = idle8Breathing2Clip;
					CharacterIdle8Breathing2.soundDelay= 0.0f;
					

					// Character Idle 9 - Sneeze//
			CharacterIdle9Sneeze1 = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Sneeze: eyes BLINK from 0.5 to 1.4. Mouth HAPPY from 0.1 to 0.5, then PLEASED from
			// 0.6 to 1.6. The clip set follows at 0.2.
			CharacterIdle9Sneeze1.anim3D = "CharacterIdle9Sneeze1";
			CharacterIdle9Sneeze1.fadeTime = 0.5f;
			CharacterIdle9Sneeze1.faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
			CharacterIdle9Sneeze1.exprTimeEyes = new float []
			{
			0.5f,1.4f
			};

					// Mouth
					CharacterIdle9Sneeze1.faceExprMouth = new Expressions [4] {Expressions.HAPPY, Expressions.NEUTRAL, Expressions.PLEASED, Expressions.NEUTRAL		};
					CharacterIdle9Sneeze1.exprTimeMouth = new float []{
					0.1f,0.5f,0.6f,1.6f
					};
					CharacterIdle9Sneeze1.sound = idle9Sneeze1Clip;
					CharacterIdle9Sneeze1.soundDelay= 0.2f;

		

		// Character Idle 5 - Giggle //
			CharacterIdle5Giggle = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Eyes HAPPY from 0 to 2.3 span the whole mouth sequence, which ends at 1.9. The clip
			// set has no delay.
			CharacterIdle5Giggle.anim3D = "CharacterIdle5Giggle";
			CharacterIdle5Giggle.fadeTime = 0.5f;
			CharacterIdle5Giggle.faceExprEyes = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
			CharacterIdle5Giggle.exprTimeEyes = new float []
			{
			0,2.3f
			};

					// Mouth
					CharacterIdle5Giggle.faceExprMouth = new Expressions [4] {Expressions.PROUD, Expressions.NEUTRAL, Expressions.PLEASED, Expressions.NEUTRAL		};
					CharacterIdle5Giggle.exprTimeMouth = new float []{
					0,0.4f,0.6f,1.9f
					};
					CharacterIdle5Giggle.sound = idle5GiggleClip;
					CharacterIdle5Giggle.soundDelay= 0.0f;
					
					
					// Character Idle 4 - Leg Scratch //
					
			CharacterIdle4LegScratch = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Leg scratch: PLEASED on the eyes from 0.4 to 2.5 and on the mouth from 0.6 to 2.5.
			// The clip set follows at 0.8 and is marked as non-voice.
			CharacterIdle4LegScratch.anim3D = "CharacterIdle4LegScratch";
			CharacterIdle4LegScratch.fadeTime = 0.5f;
			CharacterIdle4LegScratch.faceExprEyes = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
			CharacterIdle4LegScratch.exprTimeEyes = new float []
			{
			0.4f,2.5f
			};

					// Mouth
					CharacterIdle4LegScratch.faceExprMouth = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
					CharacterIdle4LegScratch.exprTimeMouth = new float []{
					0.6f,2.5f
					};
					CharacterIdle4LegScratch.sound = characterIdle4LegScratchClip;
					CharacterIdle4LegScratch.soundDelay= 0.8f;
					CharacterIdle4LegScratch.isVoiceSound = false;
					
					
			// Character Idle 10 - Sing //
								
					CharacterIdle10Singing1 = ScriptableObject.CreateInstance<Animations3DClass> ();
					// Singing: two blinks, mouth PLEASED from 0 to 2, and a clip set with no
					// delay.
					CharacterIdle10Singing1.anim3D = "CharacterIdle10Singing1";
					CharacterIdle10Singing1.fadeTime = 0.5f;
					CharacterIdle10Singing1.faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
					CharacterIdle10Singing1.exprTimeEyes = new float []
					{
					0.1f,0.3f,2f,2.3f
					};

							// Mouth
							CharacterIdle10Singing1.faceExprMouth = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
							CharacterIdle10Singing1.exprTimeMouth = new float []{
							0,2
							};
							CharacterIdle10Singing1.sound = characterIdle10SingingClip;
							CharacterIdle10Singing1.soundDelay= 0.0f;
							
							
							
						// Character Idle 11 - Dangle //
							
					CharacterIdle11Dangle1 = ScriptableObject.CreateInstance<Animations3DClass> ();
					// Dangle uses a 0.2 fade where the earlier idles use 0.5. The clip set follows
					// at 0.3.
					CharacterIdle11Dangle1.anim3D = "CharacterIdle11Dangle1";
					CharacterIdle11Dangle1.fadeTime = 0.2f;
					CharacterIdle11Dangle1.faceExprEyes = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
					CharacterIdle11Dangle1.exprTimeEyes = new float []
					{
					0.3f,3f
					};

							// Mouth
							CharacterIdle11Dangle1.faceExprMouth = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
							CharacterIdle11Dangle1.exprTimeMouth = new float []{
							0.1f,2.75f
							};
							CharacterIdle11Dangle1.sound = characterIdle11DangleClip;
							CharacterIdle11Dangle1.soundDelay= 0.3f;
							
							
		// Pose Reaction Run DMC //
	PoseReactionRunDMC = new Animations3DClass[2];
	// The two RunDMC slots share eye timing and a 1.0 delay but take different clip sets and mouth
	// expressions.
	PoseReactionRunDMC[0]= ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseReactionRunDMC[0].anim3D="PoseReactionRunDMC";
	PoseReactionRunDMC[0].fadeTime= 0.5f;
	PoseReactionRunDMC[0].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL	};
	PoseReactionRunDMC[0].exprTimeEyes = new float []
	{
	0.1f,0.3f,2.6f,2.9f
	};
	

			// Mouth
			PoseReactionRunDMC[0].faceExprMouth = new Expressions [4] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.PROUD, Expressions.NEUTRAL	};
			PoseReactionRunDMC[0].exprTimeMouth = new float []{
			0.5f,2.4f,2.8f,3.35f
			};
			PoseReactionRunDMC[0].sound = poseReactionRunDMCClip1;
			PoseReactionRunDMC[0].soundDelay= 1.0f;

	// Slot 1 starts the mouth with DISAPPOINTED from 0.5 to 2.5 where slot 0 uses PLEASED.
	PoseReactionRunDMC[1]= ScriptableObject.CreateInstance<Animations3DClass> ();
	PoseReactionRunDMC[1].anim3D="PoseReactionRunDMC";
	PoseReactionRunDMC[1].fadeTime= 0.5f;
	PoseReactionRunDMC[1].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL	};
	PoseReactionRunDMC[1].exprTimeEyes = new float []
	{
	0.1f,0.3f,2.6f,2.9f
	};
	

			// Mouth
			PoseReactionRunDMC[1].faceExprMouth = new Expressions [4] {Expressions.DISAPPOINTED, Expressions.NEUTRAL, Expressions.PROUD, Expressions.NEUTRAL	};
			PoseReactionRunDMC[1].exprTimeMouth = new float []{
			0.5f,2.5f,2.7f,3.35f
			};
			PoseReactionRunDMC[1].sound = poseReactionRunDMCClip2;
			PoseReactionRunDMC[1].soundDelay= 1.0f;

		// Pose Reaction Applause //
	PoseReactionApplause = ScriptableObject.CreateInstance<Animations3DClass> ();
	// Applause lists PROUD on eyes and mouth and assigns no sound.
	PoseReactionApplause.anim3D = "PoseReactionApplause";
	PoseReactionApplause.fadeTime = 0.5f;
	PoseReactionApplause.faceExprEyes = new Expressions [2] {Expressions.PROUD, Expressions.NEUTRAL		};
	PoseReactionApplause.exprTimeEyes = new float []
	{
	0.2f,2.3f
	};
	

			// Mouth
			PoseReactionApplause.faceExprMouth = new Expressions [2] {Expressions.PROUD, Expressions.NEUTRAL		};
			PoseReactionApplause.exprTimeMouth = new float []{
			0.4f,2.5f
			};
							
							
					// Character Idle 15 - Boxing //
								
					CharacterIdle15Boxing = ScriptableObject.CreateInstance<Animations3DClass> ();
					// Boxing lists DISAPPOINTED twice on both eyes and mouth. It uses a 0.2 fade,
					// and the clip set follows at 1.3.
					CharacterIdle15Boxing.anim3D = "CharacterIdle15Boxing";
					CharacterIdle15Boxing.fadeTime = 0.2f;
					CharacterIdle15Boxing.faceExprEyes = new Expressions [4] {Expressions.DISAPPOINTED, Expressions.NEUTRAL, Expressions.DISAPPOINTED, Expressions.NEUTRAL		};
					CharacterIdle15Boxing.exprTimeEyes = new float []
					{
					0.5f,0.6f,1.4f,2
					};

							// Mouth
							CharacterIdle15Boxing.faceExprMouth = new Expressions [4] {Expressions.DISAPPOINTED, Expressions.NEUTRAL, Expressions.DISAPPOINTED, Expressions.NEUTRAL		};
							CharacterIdle15Boxing.exprTimeMouth = new float []{
							0.2f,1.6f,1.7f,2.5f
							};
							CharacterIdle15Boxing.sound = characterIdle15BoxingClip;
							CharacterIdle15Boxing.soundDelay= 1.3f;

						// Character Idle 14 - Tiger //
								
					CharacterIdle14Tiger = ScriptableObject.CreateInstance<Animations3DClass> ();
					// Tiger uses a 0.2 fade, and its clip set follows at 1.0.
					CharacterIdle14Tiger.anim3D = "CharacterIdle14Tiger";
					CharacterIdle14Tiger.fadeTime = 0.2f;
					CharacterIdle14Tiger.faceExprEyes = new Expressions [4] {Expressions.HAPPY, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
					CharacterIdle14Tiger.exprTimeEyes = new float []
					{
					0.7f,1.9f,0.2f,0.6f
					};

							// Mouth
							CharacterIdle14Tiger.faceExprMouth = new Expressions [4] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.PROUD, Expressions.NEUTRAL		};
							CharacterIdle14Tiger.exprTimeMouth = new float []{
							0.1f,0.8f,1,2
							};
							CharacterIdle14Tiger.sound = characterIdle14TigerClip;
							CharacterIdle14Tiger.soundDelay= 1.0f;
																							
		
						// Character Idle 12 - Looking2 //
				
		
		CharacterIdle12Looking2 = new Animations3DClass[3];		
		
		// Three Looking2 slots, each with its own clip set, Clip1 to Clip3 in slot order, with
		// delays of 1.5, 1.5 and 1.4.
		CharacterIdle12Looking2[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
		CharacterIdle12Looking2[0].anim3D = "CharacterIdle12Looking2";
		CharacterIdle12Looking2[0].fadeTime = 0.2f;
		CharacterIdle12Looking2[0].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL		};
		CharacterIdle12Looking2[0].exprTimeEyes = new float []
		{
		0.1f,0.4f,1.4f,2.3f
		};

				// Mouth
				CharacterIdle12Looking2[0].faceExprMouth = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
				CharacterIdle12Looking2[0].exprTimeMouth = new float []{
				1.3f,2.3f
				};
				CharacterIdle12Looking2[0].sound = characterIdle12Looking2Clip1;
				CharacterIdle12Looking2[0].soundDelay= 1.5f;
		
		// Slot 1 lists DISAPPOINTED on the eyes from 1.3 to 2.2 and on the mouth from 1.3 to 2.3.
		CharacterIdle12Looking2[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
		CharacterIdle12Looking2[1].anim3D = "CharacterIdle12Looking2";
		CharacterIdle12Looking2[1].fadeTime = 0.2f;
		CharacterIdle12Looking2[1].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.DISAPPOINTED, Expressions.NEUTRAL		};
		CharacterIdle12Looking2[1].exprTimeEyes = new float []
		{
		0.1f,0.4f,1.3f,2.2f
		};

				// Mouth
				CharacterIdle12Looking2[1].faceExprMouth = new Expressions [2] {Expressions.DISAPPOINTED, Expressions.NEUTRAL		};
				CharacterIdle12Looking2[1].exprTimeMouth = new float []{
				1.3f,2.3f
				};
				CharacterIdle12Looking2[1].sound = characterIdle12Looking2Clip2;
				CharacterIdle12Looking2[1].soundDelay= 1.5f;
		
		
		// Slot 2 lists two blinks and SURPRISED on the mouth from 1.3 to 1.9.
		CharacterIdle12Looking2[2] = ScriptableObject.CreateInstance<Animations3DClass> ();
		CharacterIdle12Looking2[2].anim3D = "CharacterIdle12Looking2";
		CharacterIdle12Looking2[2].fadeTime = 0.2f;
		CharacterIdle12Looking2[2].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
		CharacterIdle12Looking2[2].exprTimeEyes = new float []
		{
		0.1f,0.4f,1.5f,2
		};

				// Mouth
				CharacterIdle12Looking2[2].faceExprMouth = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
				CharacterIdle12Looking2[2].exprTimeMouth = new float []{
				1.3f,1.9f
				};
				CharacterIdle12Looking2[2].sound = characterIdle12Looking2Clip3;
				CharacterIdle12Looking2[2].soundDelay= 1.4f;
		
		
		
					// Character Idle 13 - Looking3 //
		
		
		
		CharacterIdle13Looking3 = new Animations3DClass[3];		
		
		// Looking3 slot 0 has the same eye timing, mouth timing and 1.4 delay as
		// CharacterIdle12Looking2 slot 2, but a different clip set and anim3D name.
		CharacterIdle13Looking3[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
		CharacterIdle13Looking3[0].anim3D = "CharacterIdle13Looking3";
		CharacterIdle13Looking3[0].fadeTime = 0.2f;
		CharacterIdle13Looking3[0].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
		CharacterIdle13Looking3[0].exprTimeEyes = new float []
		{
		0.1f,0.4f,1.5f,2
		};

				// Mouth
				CharacterIdle13Looking3[0].faceExprMouth = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
				CharacterIdle13Looking3[0].exprTimeMouth = new float []{
				1.3f,1.9f
				};
				CharacterIdle13Looking3[0].sound = characterIdle13Looking3Clip1;
				CharacterIdle13Looking3[0].soundDelay= 1.4f;
		
		// Slot 1 lists HAPPY on the eyes from 0.2 to 1.6 and on the mouth from 0.3 to 1.4. The
		// clip set follows at 0.4.
		CharacterIdle13Looking3[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
		CharacterIdle13Looking3[1].anim3D = "CharacterIdle13Looking3";
		CharacterIdle13Looking3[1].fadeTime = 0.2f;
		CharacterIdle13Looking3[1].faceExprEyes = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
		CharacterIdle13Looking3[1].exprTimeEyes = new float []
		{
		0.2f,1.6f
		};

				// Mouth
				CharacterIdle13Looking3[1].faceExprMouth = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
				CharacterIdle13Looking3[1].exprTimeMouth = new float []{
				0.3f,1.4f
				};
				CharacterIdle13Looking3[1].sound = characterIdle13Looking3Clip2;
				CharacterIdle13Looking3[1].soundDelay= 0.4f;
		
		
		// Slot 2 lists blinks at 0.2 and 1.4, and PLEASED on the mouth from 0.2 to 1.1. The clip
		// set follows at 0.3.
		CharacterIdle13Looking3[2] = ScriptableObject.CreateInstance<Animations3DClass> ();
		CharacterIdle13Looking3[2].anim3D = "CharacterIdle13Looking3";
		CharacterIdle13Looking3[2].fadeTime = 0.2f;
		CharacterIdle13Looking3[2].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
		CharacterIdle13Looking3[2].exprTimeEyes = new float []
		{
		0.2f,0.45f,1.4f,1.65f
		};

				// Mouth
				CharacterIdle13Looking3[2].faceExprMouth = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
				CharacterIdle13Looking3[2].exprTimeMouth = new float []{
				0.2f,1.1f
				};
				CharacterIdle13Looking3[2].sound = characterIdle13Looking3Clip3;
				CharacterIdle13Looking3[2].soundDelay= 0.3f;
		
		
		
		
		///////////////////////////Box Ending////////////////////////////////////
		
		
					// Double Hand Wave //
			Ending_DoubleHandWave = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Ending entries start their clip set with no delay and set isVoiceSound false. Here
			// the eyes go HAPPY, then SURPRISED from 2.1 to 3.5.
			Ending_DoubleHandWave.anim3D = "Ending_DoubleHandWave";
			Ending_DoubleHandWave.fadeTime = 0.2f;
			Ending_DoubleHandWave.faceExprEyes = new Expressions [4] {Expressions.HAPPY, Expressions.NEUTRAL, Expressions.SURPRISED, Expressions.NEUTRAL		};
			Ending_DoubleHandWave.exprTimeEyes = new float []
			{
			0.5f,2,2.1f,3.5f
			};

					// Mouth
					Ending_DoubleHandWave.faceExprMouth = new Expressions [4] {Expressions.HAPPY, Expressions.NEUTRAL, Expressions.SURPRISED, Expressions.NEUTRAL		};
					Ending_DoubleHandWave.exprTimeMouth = new float []{
					0.8f,2.3f,2.4f,3.5f
					};
			Ending_DoubleHandWave.sound = boxEndingDoubleHandWaveClip;
			Ending_DoubleHandWave.soundDelay= 0.0f;
			Ending_DoubleHandWave.isVoiceSound = false;
			
		
		
					// Grumpy Hand Wave (Final) //
			Ending_GrumpyHand = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Grumpy: eyes DISAPPOINTED, then SURPRISED. The mouth holds DISAPPOINTED from 0.3 to
			// 4.
			Ending_GrumpyHand.anim3D = "Ending_GrumpyHand";
			Ending_GrumpyHand.fadeTime = 0.2f;
			Ending_GrumpyHand.faceExprEyes = new Expressions [4] {Expressions.DISAPPOINTED, Expressions.NEUTRAL, Expressions.SURPRISED, Expressions.NEUTRAL		};
			Ending_GrumpyHand.exprTimeEyes = new float []
			{
			0.5f,2,2.2f,4
			};

					// Mouth
					Ending_GrumpyHand.faceExprMouth = new Expressions [2] {Expressions.DISAPPOINTED, Expressions.NEUTRAL		};
					Ending_GrumpyHand.exprTimeMouth = new float []{
					0.3f,4
					};
					Ending_GrumpyHand.sound = boxEndingGrumpyHandClip;
					Ending_GrumpyHand.soundDelay= 0.0f;
					Ending_GrumpyHand.isVoiceSound = false;
		
		
		
		
		
		// Hand (Final) //	
		Ending_Hand = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Ending_Hand lists HAPPY on the eyes from 0.3 to 2 and on the mouth from 0.2 to 2.
			Ending_Hand.anim3D = "Ending_Hand";
			Ending_Hand.fadeTime = 0.2f;
			Ending_Hand.faceExprEyes = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
			Ending_Hand.exprTimeEyes = new float []
			{
			0.3f,2
			};

					// Mouth
					Ending_Hand.faceExprMouth = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
					Ending_Hand.exprTimeMouth = new float []{
					0.2f,2
					};
			Ending_Hand.sound = boxEndingHandClip;
			Ending_Hand.soundDelay= 0.0f;
			Ending_Hand.isVoiceSound = false;
		
		
		// Salute //
		
			Ending_Salute = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Salute lists PROUD, then SURPRISED, on both eyes and mouth, ending at 3.
			Ending_Salute.anim3D = "Ending_Salute";
			Ending_Salute.fadeTime = 0.2f;
			Ending_Salute.faceExprEyes = new Expressions [4] {Expressions.PROUD, Expressions.NEUTRAL, Expressions.SURPRISED, Expressions.NEUTRAL		};
			Ending_Salute.exprTimeEyes = new float []
			{
			0.8f,2.2f,2.4f,3
			};

					// Mouth
					Ending_Salute.faceExprMouth = new Expressions [4] {Expressions.PROUD, Expressions.NEUTRAL, Expressions.SURPRISED, Expressions.NEUTRAL		};
					Ending_Salute.exprTimeMouth = new float []{
					0.8f,2,2.4f,3
					};
			Ending_Salute.sound = boxEndingSaluteClip;
			Ending_Salute.soundDelay= 0.0f;
			Ending_Salute.isVoiceSound = false;
			
			// Sad Wave //
			
					Ending_SadWave = ScriptableObject.CreateInstance<Animations3DClass> ();
					// Sad wave: eyes DISAPPOINTED from 1.0 to 2.8, then SURPRISED. The mouth holds
					// DISAPPOINTED from 0.5 to 4.
					Ending_SadWave.anim3D = "Ending_SadWave";
					Ending_SadWave.fadeTime = 0.2f;
					Ending_SadWave.faceExprEyes = new Expressions [4] {Expressions.DISAPPOINTED, Expressions.NEUTRAL, Expressions.SURPRISED, Expressions.NEUTRAL		};
					Ending_SadWave.exprTimeEyes = new float []
					{
					1.0f,2.8f,3.3f,4
					};

							// Mouth
							Ending_SadWave.faceExprMouth = new Expressions [2] {Expressions.DISAPPOINTED, Expressions.NEUTRAL		};
							Ending_SadWave.exprTimeMouth = new float []{
							0.5f,4
							};
							Ending_SadWave.sound = boxEndingSadWaveClip;
							Ending_SadWave.soundDelay= 0.0f;
							Ending_SadWave.isVoiceSound = false;
							
							
						// Hand Wave //
			
							Ending_HandWave = ScriptableObject.CreateInstance<Animations3DClass> ();
							// Hand wave lists DISAPPOINTED on the eyes from 1.2 to 3 and on the
							// mouth from 1.0 to 3.
							Ending_HandWave.anim3D = "Ending_HandWave";
							Ending_HandWave.fadeTime = 0.2f;
							Ending_HandWave.faceExprEyes = new Expressions [2] {Expressions.DISAPPOINTED, Expressions.NEUTRAL		};
							Ending_HandWave.exprTimeEyes = new float []
							{
							1.2f,3
							};

									// Mouth
									Ending_HandWave.faceExprMouth = new Expressions [2] {Expressions.DISAPPOINTED, Expressions.NEUTRAL		};
									Ending_HandWave.exprTimeMouth = new float []{
									1.0f,3
									};
									Ending_HandWave.sound = boxEndingHandWaveClip;
									Ending_HandWave.soundDelay= 0.0f;
									Ending_HandWave.isVoiceSound = false;
		
		
		
		
		//Bow (Hand by the Lap) //
			Intro_BowHandLap = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Intro entries keep zero-length expression arrays, which are empty but not null, so
			// only the clip set and anim3D name give them content.
			Intro_BowHandLap.anim3D = "Intro_BowHandLap";
			Intro_BowHandLap.fadeTime = 0.2f;
			Intro_BowHandLap.faceExprEyes = new Expressions [0] {		};
			Intro_BowHandLap.exprTimeEyes = new float []
			{
			};

					// Mouth
					Intro_BowHandLap.faceExprMouth = new Expressions [0] {		};
					Intro_BowHandLap.exprTimeMouth = new float []{
					};
					Intro_BowHandLap.sound = boxIntroBowHandLapClip;
					Intro_BowHandLap.soundDelay= 0.0f;
					Intro_BowHandLap.isVoiceSound = false;
		
		
		// Bow (Namaste) //	
		Intro_Namaste = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Same empty facial lists, 0.2 fade and 0.0 delay as the other intros.
			Intro_Namaste.anim3D = "Intro_Namaste";
			Intro_Namaste.fadeTime = 0.2f;
			Intro_Namaste.faceExprEyes = new Expressions [0] {		};
			Intro_Namaste.exprTimeEyes = new float []
			{
			};

					// Mouth
					Intro_Namaste.faceExprMouth = new Expressions [0] {		};
					Intro_Namaste.exprTimeMouth = new float []{
					};
					Intro_Namaste.sound = boxIntroNamasteClip;
					Intro_Namaste.soundDelay= 0.0f;
					Intro_Namaste.isVoiceSound = false;
		
		
		
		// Bow (Hand by the side) //	
		Intro_BowHandSide = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Side bow intro, built like the lap bow except for its name and clip set.
			Intro_BowHandSide.anim3D = "Intro_BowHandSide";
			Intro_BowHandSide.fadeTime = 0.2f;
			Intro_BowHandSide.faceExprEyes = new Expressions [0] {		};
			Intro_BowHandSide.exprTimeEyes = new float []
			{
			};

					// Mouth
					Intro_BowHandSide.faceExprMouth = new Expressions [0] {		};
					Intro_BowHandSide.exprTimeMouth = new float []{
					};
					Intro_BowHandSide.sound = boxIntroBowHandSideClip;
					Intro_BowHandSide.soundDelay= 0.0f;
					Intro_BowHandSide.isVoiceSound = false;
		
		// Stretch - Legs //
		
		
		
		
		
		Intro_StretchLegs = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Leg stretch intro, with empty facial lists and a non-voice clip set.
			Intro_StretchLegs.anim3D = "Intro_StretchLegs";
			Intro_StretchLegs.fadeTime = 0.2f;
			Intro_StretchLegs.faceExprEyes = new Expressions [0] {		};
			Intro_StretchLegs.exprTimeEyes = new float []
			{
			};

					// Mouth
					Intro_StretchLegs.faceExprMouth = new Expressions [0] {		};
					Intro_StretchLegs.exprTimeMouth = new float []{
					};
					Intro_StretchLegs.sound = boxIntroStretchLegsClip;
					Intro_StretchLegs.soundDelay= 0.0f;
					Intro_StretchLegs.isVoiceSound = false;
		
		
		
		
		// Stretch - Body //		
		Intro_StretchBody = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Body stretch intro, built the same way as the leg stretch.
			Intro_StretchBody.anim3D = "Intro_StretchBody";
			Intro_StretchBody.fadeTime = 0.2f;
			Intro_StretchBody.faceExprEyes = new Expressions [0] {		};
			Intro_StretchBody.exprTimeEyes = new float []
			{
			};

					// Mouth
					Intro_StretchBody.faceExprMouth = new Expressions [0] {		};
					Intro_StretchBody.exprTimeMouth = new float []{
					};
					Intro_StretchBody.sound = boxIntroStretchBodyClip;
					Intro_StretchBody.soundDelay= 0.0f;
					Intro_StretchBody.isVoiceSound = false;
		
		
		
		// Stretch - Arms //	
		Intro_StretchArms = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Arm stretch intro, built the same way.
			Intro_StretchArms.anim3D = "Intro_StretchArms";
			Intro_StretchArms.fadeTime = 0.2f;
			Intro_StretchArms.faceExprEyes = new Expressions [0] {		};
			Intro_StretchArms.exprTimeEyes = new float []
			{
			};

					// Mouth
					Intro_StretchArms.faceExprMouth = new Expressions [0] {		};
					Intro_StretchArms.exprTimeMouth = new float []{
					};
					Intro_StretchArms.sound = boxIntroStretchArmsClip;
					Intro_StretchArms.soundDelay= 0.0f;
					Intro_StretchArms.isVoiceSound = false;
		
		
		// Wave Hand //
			Intro_WaveHand = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Wave hand intro, with empty facial lists.
			Intro_WaveHand.anim3D = "Intro_WaveHand";
			Intro_WaveHand.fadeTime = 0.2f;
			Intro_WaveHand.faceExprEyes = new Expressions [0] {		};
			Intro_WaveHand.exprTimeEyes = new float []
			{
			};

					// Mouth
					Intro_WaveHand.faceExprMouth = new Expressions [0] {		};
					Intro_WaveHand.exprTimeMouth = new float []{
					};
					Intro_WaveHand.sound = boxIntroWaveHandClip;
					Intro_WaveHand.soundDelay= 0.0f;
					Intro_WaveHand.isVoiceSound = false;
		
		// Wag Finger //
		Intro_WaveFinger = ScriptableObject.CreateInstance<Animations3DClass> ();
			// Finger intro, the last of the eight intro entries, each of which sets isVoiceSound
			// false.
			Intro_WaveFinger.anim3D = "Intro_WaveFinger";
			Intro_WaveFinger.fadeTime = 0.2f;
			Intro_WaveFinger.faceExprEyes = new Expressions [0] {		};
			Intro_WaveFinger.exprTimeEyes = new float []
			{
			};

					// Mouth
					Intro_WaveFinger.faceExprMouth = new Expressions [0] {		};
					Intro_WaveFinger.exprTimeMouth = new float []{
					};
					Intro_WaveFinger.sound = boxIntroWaveFingerClip;
					Intro_WaveFinger.soundDelay= 0.0f;
					Intro_WaveFinger.isVoiceSound = false;
		///////////////////////////Reactions/////////////////////////////////
			// Reaction Rotation 3 //
			RotateReactionSmall3 = new Animations3DClass[1];
			
			// RotateReactionSmall3 is an array with one slot, so index 0 is its only valid index.
			// It keeps the array type used by the other rotation reactions.
			RotateReactionSmall3[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
			RotateReactionSmall3[0].anim3D = "RotateReactionSmall3";
			RotateReactionSmall3[0].fadeTime = 0.2f;
			RotateReactionSmall3[0].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.SURPRISED, Expressions.NEUTRAL		};
			RotateReactionSmall3[0].exprTimeEyes = new float []
			{
			0.2f,1.7f,1.8f,2.8f
			};

					// Mouth
					RotateReactionSmall3[0].faceExprMouth = new Expressions [4] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.SURPRISED, Expressions.NEUTRAL		};
					RotateReactionSmall3[0].exprTimeMouth = new float []{
					0.3f,1.8f,1.9f,2.0f
					};
					RotateReactionSmall3[0].sound = rotateReactionSmall3Clip;
					RotateReactionSmall3[0].soundDelay= 1.8f;
			
			
			
				// Reaction Rotation 1 //
				
			RotateReactionSmall1 = new Animations3DClass[3];
			
			// Small1 slots use a 0.4 fade. Slot 0 lists HAPPY on eyes and mouth, and its clip set
			// follows at 0.35.
			RotateReactionSmall1[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
			RotateReactionSmall1[0].anim3D = "RotateReactionSmall1";
			RotateReactionSmall1[0].fadeTime = 0.4f;
			RotateReactionSmall1[0].faceExprEyes = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
			RotateReactionSmall1[0].exprTimeEyes = new float []
			{
			0.3f,1.85f
			};

					// Mouth
					RotateReactionSmall1[0].faceExprMouth = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
					RotateReactionSmall1[0].exprTimeMouth = new float []{
					0.05f,1.4f
					};
					RotateReactionSmall1[0].sound = rotateReactionSmall1Clip1;
					RotateReactionSmall1[0].soundDelay= 0.35f;
				
				
				
				// Slot 1 lists SURPRISED on eyes and mouth. The clip set follows at 0.3.
				RotateReactionSmall1[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
				RotateReactionSmall1[1].anim3D = "RotateReactionSmall1";
				RotateReactionSmall1[1].fadeTime = 0.4f;
				RotateReactionSmall1[1].faceExprEyes = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
				RotateReactionSmall1[1].exprTimeEyes = new float []
				{
				0.1f,1.5f
				};

						// Mouth
						RotateReactionSmall1[1].faceExprMouth = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
						RotateReactionSmall1[1].exprTimeMouth = new float []{
						0.2f,1.6f
						};
						RotateReactionSmall1[1].sound = rotateReactionSmall1Clip2;
						RotateReactionSmall1[1].soundDelay= 0.3f;

					// Slot 2 assigns no sound, unlike slots 0 and 1, so its sound keeps the class
					// default.
					RotateReactionSmall1[2] = ScriptableObject.CreateInstance<Animations3DClass> ();
					RotateReactionSmall1[2].anim3D = "RotateReactionSmall1";
					RotateReactionSmall1[2].fadeTime = 0.4f;
					RotateReactionSmall1[2].faceExprEyes = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
					RotateReactionSmall1[2].exprTimeEyes = new float []
					{
					0.0f,1.45f
					};

							// Mouth
							RotateReactionSmall1[2].faceExprMouth = new Expressions [2] {Expressions.DISAPPOINTED, Expressions.NEUTRAL		};
							RotateReactionSmall1[2].exprTimeMouth = new float []{
							0.2f,1.6f
							};

// Reaction Rotation 2 //
RotateReactionSmall2 = new Animations3DClass[2];

// Small2 slot 0 lists a blink from 0.4 to 3.1 and SURPRISED on the mouth from 0.6 to 1.6. The clip
// set follows at 0.8.
RotateReactionSmall2[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
RotateReactionSmall2[0].anim3D = "RotateReactionSmall2";
RotateReactionSmall2[0].fadeTime = 0.4f;
RotateReactionSmall2[0].faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
RotateReactionSmall2[0].exprTimeEyes = new float []
{
0.4f,3.1f
};

		// Mouth
		RotateReactionSmall2[0].faceExprMouth = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
		RotateReactionSmall2[0].exprTimeMouth = new float []{
		0.6f,1.6f
		};
		RotateReactionSmall2[0].sound = rotateReactionSmall2Clip1;
		RotateReactionSmall2[0].soundDelay= 0.8f;
	
	// Slot 1 lists HAPPY, then a blink on the eyes, and HAPPY, then PLEASED on the mouth. The clip
	// set follows at 0.7.
	RotateReactionSmall2[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
	RotateReactionSmall2[1].anim3D = "RotateReactionSmall2";
	RotateReactionSmall2[1].fadeTime = 0.4f;
	RotateReactionSmall2[1].faceExprEyes = new Expressions [4] {Expressions.HAPPY, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
	RotateReactionSmall2[1].exprTimeEyes = new float []
	{
	0.6f,1.7f,2.1f,2.4f
	};

			// Mouth
			RotateReactionSmall2[1].faceExprMouth = new Expressions [4] {Expressions.HAPPY, Expressions.NEUTRAL, Expressions.PLEASED, Expressions.NEUTRAL		};
			RotateReactionSmall2[1].exprTimeMouth = new float []{
			0.6f,1.8f,2.0f,2.7f
			};
			RotateReactionSmall2[1].sound = rotateReactionSmall2Clip2;
			RotateReactionSmall2[1].soundDelay= 0.7f;


			// Reaction Rotation Big 1	//
	RotateReactionBig1 = new Animations3DClass[3];
	
		// Big1 slot 0 fades over 0.5 while slots 1 and 2 use 0.4. All three slots delay their clip
		// set by 0.2.
		RotateReactionBig1[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
		RotateReactionBig1[0].anim3D = "RotateReactionBig1";
		RotateReactionBig1[0].fadeTime = 0.5f;
		RotateReactionBig1[0].faceExprEyes = new Expressions [4] {Expressions.HAPPY, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
		RotateReactionBig1[0].exprTimeEyes = new float []
		{
		0.0f,1.0f,2.1f,2.3f
		};

				// Mouth
				RotateReactionBig1[0].faceExprMouth = new Expressions [4] {Expressions.HAPPY, Expressions.NEUTRAL, Expressions.PROUD, Expressions.NEUTRAL		};
				RotateReactionBig1[0].exprTimeMouth = new float []{
				0.2f,1.7f,1.9f,2.4f
				};
					RotateReactionBig1[0].sound = rotateReactionBig1Clip1;
					RotateReactionBig1[0].soundDelay= 0.2f;
	
	
			// Slot 1 lists SURPRISED on the eyes from 0.0 to 1.8, and on the mouth SURPRISED, then
			// HAPPY.
			RotateReactionBig1[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
			RotateReactionBig1[1].anim3D = "RotateReactionBig1";
			RotateReactionBig1[1].fadeTime = 0.4f;
			RotateReactionBig1[1].faceExprEyes = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
			RotateReactionBig1[1].exprTimeEyes = new float []
			{
			0.0f,1.8f
			};

					// Mouth
					RotateReactionBig1[1].faceExprMouth = new Expressions [4] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL		};
					RotateReactionBig1[1].exprTimeMouth = new float []{
					0,0.8f,1.0f,2.1f
					};
					RotateReactionBig1[1].sound = rotateReactionBig1Clip2;
					RotateReactionBig1[1].soundDelay= 0.2f;

				// Slot 2 opens the mouth with DISAPPOINTED from 0.2 to 1.0, then HAPPY from 1.3 to
				// 2.4.
				RotateReactionBig1[2] = ScriptableObject.CreateInstance<Animations3DClass> ();
				RotateReactionBig1[2].anim3D = "RotateReactionBig1";
				RotateReactionBig1[2].fadeTime = 0.4f;
				RotateReactionBig1[2].faceExprEyes = new Expressions [4] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
				RotateReactionBig1[2].exprTimeEyes = new float []
				{
				0.0f,1.3f,2.2f,2.4f
				};

						// Mouth
						RotateReactionBig1[2].faceExprMouth = new Expressions [4] {Expressions.DISAPPOINTED, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL		};
						RotateReactionBig1[2].exprTimeMouth = new float []{
						0.2f,1.0f,1.3f,2.4f
						};
						RotateReactionBig1[2].sound = rotateReactionBig1Clip3;
						RotateReactionBig1[2].soundDelay= 0.2f;
	
// Reaction Rotation Big 2	//
RotateReactionBig2 = new Animations3DClass[2];

// Big2 slots share eye timing HAPPY from 0.3 to 1.5. Slot 0 adds a SURPRISED mouth, and its clip
// set follows at 0.6.
RotateReactionBig2[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
RotateReactionBig2[0].anim3D = "RotateReactionBig2";
RotateReactionBig2[0].fadeTime = 0.4f;
RotateReactionBig2[0].faceExprEyes = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
RotateReactionBig2[0].exprTimeEyes = new float []
{
0.3f,1.5f
};

		// Mouth
		RotateReactionBig2[0].faceExprMouth = new Expressions [4] {Expressions.SURPRISED, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL		};
		RotateReactionBig2[0].exprTimeMouth = new float []{
		0.4f,1.2f,1.4f,1.9f
		};
		RotateReactionBig2[0].sound = rotateReactionBig2Clip1;
		RotateReactionBig2[0].soundDelay= 0.6f;
		
	
		// Slot 1 lists HAPPY on the mouth from 0.3 to 1.6. The clip set follows at 0.5.
		RotateReactionBig2[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
		RotateReactionBig2[1].anim3D = "RotateReactionBig2";
		RotateReactionBig2[1].fadeTime = 0.4f;
		RotateReactionBig2[1].faceExprEyes = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
		RotateReactionBig2[1].exprTimeEyes = new float []
		{
		0.3f,1.5f
		};

				// Mouth
				RotateReactionBig2[1].faceExprMouth = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
				RotateReactionBig2[1].exprTimeMouth = new float []{
				0.3f,1.6f
				};
				RotateReactionBig2[1].sound = rotateReactionBig2Clip2;
				RotateReactionBig2[1].soundDelay= 0.5f;
		
		///////////////////////////Box Intro////////////////////////////////////

		/////////////////////////////////////////////////////////////////

		// Start Falling //
			
			Intro4_Falling = new Animations3DClass[3];
			
			// Three falling variants with no sound. In each, the eye change starts at 0.0 and both
			// eye and mouth changes end by 0.9.
			Intro4_Falling[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
			Intro4_Falling[0].anim3D = "Intro4_Falling";
			Intro4_Falling[0].fadeTime = 0.5f;
			Intro4_Falling[0].faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
			Intro4_Falling[0].exprTimeEyes = new float []
			{
			0.0f,0.8f
			};
			
			
					// Mouth
					Intro4_Falling[0].faceExprMouth = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
					Intro4_Falling[0].exprTimeMouth = new float []{
					0.2f,0.7f
					};
				
				
				
				// Slot 1 lists SURPRISED on eyes and mouth.
				Intro4_Falling[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
				Intro4_Falling[1].anim3D = "Intro4_Falling";
				Intro4_Falling[1].fadeTime = 0.5f;
				Intro4_Falling[1].faceExprEyes = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
				Intro4_Falling[1].exprTimeEyes = new float []
				{
				0.0f,0.8f
				};

						// Mouth
						Intro4_Falling[1].faceExprMouth = new Expressions [2] {Expressions.SURPRISED, Expressions.NEUTRAL		};
						Intro4_Falling[1].exprTimeMouth = new float []{
						0.2f,0.7f
						};

				// Slot 2 lists a blink from 0.0 to 0.7 and HAPPY on the mouth from 0.3 to 0.9.
				Intro4_Falling[2] = ScriptableObject.CreateInstance<Animations3DClass> ();
				Intro4_Falling[2].anim3D = "Intro4_Falling";
				Intro4_Falling[2].fadeTime = 0.5f;
				Intro4_Falling[2].faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
				Intro4_Falling[2].exprTimeEyes = new float []
				{
				0.0f,0.7f
				};

						// Mouth
						Intro4_Falling[2].faceExprMouth = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
						Intro4_Falling[2].exprTimeMouth = new float []{
						0.3f,0.9f
						};
		
		// More Falling //
			
			Intro5_Falling = new Animations3DClass[2];
			
			// Two further falling variants with four-item lists, ending at 2.0 and 2.05.
			Intro5_Falling[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
			Intro5_Falling[0].anim3D = "Intro5_Falling";
			Intro5_Falling[0].fadeTime = 0.5f;
			Intro5_Falling[0].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
			Intro5_Falling[0].exprTimeEyes = new float []
			{
			0.0f,0.8f,1.5f,2.0f
			};
			
			
					// Mouth
					Intro5_Falling[0].faceExprMouth = new Expressions [4] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.SURPRISED, Expressions.NEUTRAL		};
					Intro5_Falling[0].exprTimeMouth = new float []{
					0.2f,0.6f,1.2f,2.0f
					};
				
				
				// Slot 1 lists a blink, then HAPPY from 1.3 to 2.0 on the eyes, and PLEASED, then
				// HAPPY on the mouth.
				Intro5_Falling[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
				Intro5_Falling[1].anim3D = "Intro5_Falling";
				Intro5_Falling[1].fadeTime = 0.5f;
				Intro5_Falling[1].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL		};
				Intro5_Falling[1].exprTimeEyes = new float []
				{
				0.0f,0.6f,1.3f,2.0f
				};

						// Mouth
						Intro5_Falling[1].faceExprMouth = new Expressions [4] {Expressions.PLEASED, Expressions.NEUTRAL, Expressions.HAPPY, Expressions.NEUTRAL		};
						Intro5_Falling[1].exprTimeMouth = new float []{
						0.0f,0.8f,1.2f,2.05f
						};
						
						///////////////////////Pointing//////////////////////////////
						
						
			Intro_Pointing3 = new Animations3DClass[3];
			
					// Three Pointing3 slots with no sound. Slot 0 lists a blink from 0.3 to 0.5
					// and PLEASED on the mouth from 0.3 to 2.0.
					Intro_Pointing3[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
					Intro_Pointing3[0].anim3D = "Intro_Pointing3";
					Intro_Pointing3[0].fadeTime = 0.5f;
					Intro_Pointing3[0].faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
					Intro_Pointing3[0].exprTimeEyes = new float []
					{
					0.3f,0.5f
					};
					
					
							// Mouth
							Intro_Pointing3[0].faceExprMouth = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
							Intro_Pointing3[0].exprTimeMouth = new float []{
							0.3f,2.0f
							};
						
						
						
						// Slot 1 lists two blinks, and on the mouth PROUD, then PLEASED, ending at
						// 2.6.
						Intro_Pointing3[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
						Intro_Pointing3[1].anim3D = "Intro_Pointing3";
						Intro_Pointing3[1].fadeTime = 0.5f;
						Intro_Pointing3[1].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
						Intro_Pointing3[1].exprTimeEyes = new float []
						{
						0.0f,0.25f,1.3f,1.9f
						};

								// Mouth
								Intro_Pointing3[1].faceExprMouth = new Expressions [4] {Expressions.PROUD, Expressions.NEUTRAL, Expressions.PLEASED, Expressions.NEUTRAL		};
								Intro_Pointing3[1].exprTimeMouth = new float []{
								0.1f,1.0f,1.2f,2.6f
								};

						// Slot 2 lists a blink from 0.8 to 1.0 and HAPPY on the mouth from 0.5 to
						// 2.2.
						Intro_Pointing3[2] = ScriptableObject.CreateInstance<Animations3DClass> ();
						Intro_Pointing3[2].anim3D = "Intro_Pointing3";
						Intro_Pointing3[2].fadeTime = 0.5f;
						Intro_Pointing3[2].faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
						Intro_Pointing3[2].exprTimeEyes = new float []
						{
						0.8f,1.0f
						};

								// Mouth
								Intro_Pointing3[2].faceExprMouth = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
								Intro_Pointing3[2].exprTimeMouth = new float []{
								0.5f,2.2f
								};								
								
					Intro_Pointing2 = new Animations3DClass[2];
					
					// Two Pointing2 slots. Slot 0 lists two blinks and HAPPY on the mouth from 0.2
					// to 2.
					Intro_Pointing2[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
					Intro_Pointing2[0].anim3D = "Intro_Pointing2";
					Intro_Pointing2[0].fadeTime = 0.5f;
					Intro_Pointing2[0].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
					Intro_Pointing2[0].exprTimeEyes = new float []
					{
					0.2f,0.4f,2.1f,2.3f
					};
					
					
							// Mouth
							Intro_Pointing2[0].faceExprMouth = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
							Intro_Pointing2[0].exprTimeMouth = new float []{
							0.2f,2
							};
						
						// Slot 1 lists PLEASED on the eyes from 0.2 to 2.2 and on the mouth from
						// 0.2 to 1.9.
						Intro_Pointing2[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
						Intro_Pointing2[1].anim3D = "Intro_Pointing2";
						Intro_Pointing2[1].fadeTime = 0.5f;
						Intro_Pointing2[1].faceExprEyes = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
						Intro_Pointing2[1].exprTimeEyes = new float []
						{
						0.2f,2.2f
						};

								// Mouth
								Intro_Pointing2[1].faceExprMouth = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
								Intro_Pointing2[1].exprTimeMouth = new float []{
								0.2f,1.9f
								};								
								
			Intro_Pointing1 = new Animations3DClass[2];
			
					// Two Pointing1 slots. Slot 0 lists two blinks and HAPPY on the mouth from 0.2
					// to 2.3.
					Intro_Pointing1[0] = ScriptableObject.CreateInstance<Animations3DClass> ();
					Intro_Pointing1[0].anim3D = "Intro_Pointing1";
					Intro_Pointing1[0].fadeTime = 0.5f;
					Intro_Pointing1[0].faceExprEyes = new Expressions [4] {Expressions.BLINK, Expressions.NEUTRAL, Expressions.BLINK, Expressions.NEUTRAL		};
					Intro_Pointing1[0].exprTimeEyes = new float []
					{
					0.2f,0.4f,2.0f,2.2f
					};
					
					
							// Mouth
							Intro_Pointing1[0].faceExprMouth = new Expressions [2] {Expressions.HAPPY, Expressions.NEUTRAL		};
							Intro_Pointing1[0].exprTimeMouth = new float []{
							0.2f,2.3f
							};
						
						// Last block of Awake. After it, every static field declared above refers
						// to an instance built in this method.
						Intro_Pointing1[1] = ScriptableObject.CreateInstance<Animations3DClass> ();
						Intro_Pointing1[1].anim3D = "Intro_Pointing1";
						Intro_Pointing1[1].fadeTime = 0.5f;
						Intro_Pointing1[1].faceExprEyes = new Expressions [2] {Expressions.BLINK, Expressions.NEUTRAL		};
						Intro_Pointing1[1].exprTimeEyes = new float []
						{
						0.2f,0.4f
						};

								// Mouth
								Intro_Pointing1[1].faceExprMouth = new Expressions [2] {Expressions.PLEASED, Expressions.NEUTRAL		};
								Intro_Pointing1[1].exprTimeMouth = new float []{
								0.2f,2.3f
								};
	}
}
