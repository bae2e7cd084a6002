/*
 * Drives a character's body animation and the 2D face sprites and sounds timed to it. Play3D
 * starts a clip on the Animation component, records the start time and turns the clip's expression
 * lists into sprite clip suffixes. Each frame, Update fires every expression and the sound once
 * its delay from that start time has passed, using per-index played flags. Eye and mouth sprites
 * are found again before every 2D play. A "busy" flag stays set until a clip whose name contains
 * "Reverse" finishes; Reset2DAnim plays that reverse clip for the last expression.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Linq;

public class AnimControl : MonoBehaviour {
	private Animation anim; //Character or Camera Animation
	private AudioSource myAudio; 
	private AudioClip thisClip;
	
	//premade two dimensional sprite eyes and eyebrows animation
	private tk2dAnimatedSprite[] eyes;
	private tk2dAnimatedSprite[] eyebrows;
	//premade two dimensional sprite mouths
	private tk2dAnimatedSprite[] mouths;
	
	private Animations3DClass currAnim3D;
	private float currAnimStartTime;
	private bool[] hasPlayedEyes;
	private bool[] hasPlayedMouth;
	private bool hasPlayedSound;
	private string[] anim2DEyes;
	private string[] anim2DMouth;
	private string currReverseAnim;
	
	private bool playingMouthAnim;
	private bool playingEyeAnim;
	
	private string lastMouthAnim = string.Empty;
	private string lastEyeAnim = string.Empty;
	
	void Awake()
	{
		// In the EditCharacter scene the Animation lives on the child "friends_rig"; elsewhere it
		// is on this object.
		if(Application.loadedLevelName.Contains("EditCharacter"))
			anim = transform.FindChild("friends_rig").animation;
		else
			anim = animation;
		
		myAudio = Camera.main.audio;
	}
	
	void Start()
	{	
		FindEyeSprites();
		FindMouthSprites();
	}
	
	void Update()
	{
		if(currAnim3D!=null)
		{
			if(currAnim3D.faceExprEyes !=null){
				for(int i=0;i<currAnim3D.faceExprEyes.Length;i++)
				{
					// Fires when the time elapsed since Play3D exceeds this entry's delay; e.g. a
					// start at 10.0 with exprTimeEyes[i] = 0.5 plays on the first frame after
					// 10.5. The flag keeps it to one play per Play3D call.
					if( Time.realtimeSinceStartup - currAnim3D.exprTimeEyes[i]>currAnimStartTime && !hasPlayedEyes[i]) 
					{
						hasPlayedEyes[i] = true;
						AnimateEyes(anim2DEyes[i]);
					}
				}
			}
			
			if(currAnim3D.faceExprMouth != null){
				for(int i=0;i<currAnim3D.faceExprMouth.Length;i++)
				{
					if(Time.realtimeSinceStartup - currAnim3D.exprTimeMouth[i]>currAnimStartTime && !hasPlayedMouth[i])
					{
						hasPlayedMouth[i] = true;
						AnimateMouth(anim2DMouth[i]);
					}
				}
			}
			// Sound waits while the current clip's speed is zero. A voice sound also needs at
			// least one object tagged "Mouth" in the scene.
			if(currAnim3D.sound != null && anim[GetCurrent3DAnimation()].speed !=0f)
			{
				if(GameObject.FindGameObjectsWithTag("Mouth").Length!=0 || !currAnim3D.isVoiceSound)
				{					
					if( Time.realtimeSinceStartup - currAnim3D.soundDelay>currAnimStartTime && !hasPlayedSound)
					{
						hasPlayedSound = true;
						// Random.Range with ints excludes the upper bound, so any of the clips can
						// be picked.
						if(currAnim3D.sound.Length>0)
							Camera.main.audio.PlayOneShot(currAnim3D.sound[Random.Range(0,currAnim3D.sound.Length)]);
					}
				}
			}
		}
	}
	
	public void Play3D(Animations3DClass theAnim, bool queued)
	{
		// Flags are cleared before the clip check, so a failed call also clears the previous
		// animation's played flags.
		ResetHasPlayed();
		
		if(!anim[theAnim.anim3D])
		{	
			Debug.LogError("Error! " + theAnim.anim3D + " doesn't exist");
			return;	
		}
		
		// The start time is taken at the call even when queued, so expression and sound delays
		// count from the request, not from when the queued clip begins.
		currAnim3D = theAnim;
		currAnimStartTime = Time.realtimeSinceStartup;
		
		if(queued)
			anim.PlayQueued(theAnim.anim3D);
		else
			anim.CrossFade(theAnim.anim3D, theAnim.fadeTime);
		
		// Runs after currAnim3D is assigned because it reads the new expression lists.
		Setup2DAnim(); 
	}
	
	public IEnumerator AnimateEyesWithDelay(string exp, float delay)
	{
		yield return new WaitForSeconds(delay);
		AnimateEyes(exp);
	}
	
	public IEnumerator AnimateMouthWithDelay(string exp, float delay)
	{
		yield return new WaitForSeconds(delay);
		AnimateMouth(exp);
	}
	
	public void AnimateEyes(string anim2d)
	{				
		// The sprite lists are rebuilt on every call, so face parts added or removed since the
		// last call are included.
		FindEyeSprites();
        			
		playingEyeAnim = true;
		lastEyeAnim = anim2d;
				
		for(int i=0;i<eyes.Length;i++)
		{
			// A sprite's clip is its own name, an underscore and the expression, e.g.
			// "EyeL_Happy_1"; sprites lacking that clip keep their current animation.
			string clipName = eyes[i].name+"_"+anim2d;
			if(eyes[i].GetClipByName(clipName)!=null)
				eyes[i].Play(clipName);			
		}
		
		// Blinks leave the eyebrows as they are.
		if(!anim2d.Contains("Blink"))
		{
			for(int i=0;i<eyebrows.Length;i++)
			{
				string clipName = eyebrows[i].name+"_"+anim2d;
				if(eyebrows[i].GetClipByName(clipName)!=null)
					eyebrows[i].Play(clipName);	
			}
		}


	}
	
	public void AnimateMouth(string anim2d)
	{		
		FindMouthSprites();
		playingMouthAnim = true;
				
		lastMouthAnim = anim2d;
				
		for(int i=0;i<mouths.Length;i++)
		{
			string clipName = mouths[i].name+"_"+anim2d;
			if(mouths[i].GetClipByName(clipName)!=null)
				mouths[i].Play(clipName);	
		}		
	}
	
	private void FindEyeSprites()
	{
		// Sprites are classified by the tag of each FaceStampPaint child; eyes and eyebrows both
		// report completion to EyeAnimationHasCompleted.
		FaceStampPaint[] stamps = GetComponentsInChildren<FaceStampPaint>();
		
		System.Collections.Generic.List<GameObject> eyeList = new System.Collections.Generic.List<GameObject>();
		System.Collections.Generic.List<GameObject> eyebrowList = new System.Collections.Generic.List<GameObject>();
		foreach(FaceStampPaint stamp in stamps)
		{
			if(stamp.tag=="Eye")
				eyeList.Add(stamp.gameObject);
			else if(stamp.tag=="Eyebrow")
				eyebrowList.Add(stamp.gameObject);
		}
		
		eyes = new tk2dAnimatedSprite[eyeList.Count];
		eyebrows = new tk2dAnimatedSprite[eyebrowList.Count];
		
		for(int i=0;i<eyeList.Count;i++)
		{
			eyes[i] = eyeList[i].GetComponent<tk2dAnimatedSprite>();
             eyes[i].animationCompleteDelegate = EyeAnimationHasCompleted;					
		}
		for(int i=0;i<eyebrowList.Count;i++)
		{
			eyebrows[i] = eyebrowList[i].GetComponent<tk2dAnimatedSprite>();
             eyebrows[i].animationCompleteDelegate = EyeAnimationHasCompleted;					
		}
	}
	
	private void FindMouthSprites()
	{
		FaceStampPaint[] stamps = GetComponentsInChildren<FaceStampPaint>();
		
		System.Collections.Generic.List<GameObject> mouthList = new System.Collections.Generic.List<GameObject>();
		foreach(FaceStampPaint stamp in stamps)
		{
			if(stamp.tag=="Mouth")
				mouthList.Add(stamp.gameObject);
		}
		
		mouths = new tk2dAnimatedSprite[mouthList.Count];
		
		for(int i=0;i<mouthList.Count;i++)
		{
			mouths[i] = mouthList[i].GetComponent<tk2dAnimatedSprite>();
             mouths[i].animationCompleteDelegate = MouthAnimationHasCompleted;					
		}
	}
	
	
	private void Setup2DAnim()
	{
		if(currAnim3D.faceExprEyes != null){
			anim2DEyes = new string[currAnim3D.faceExprEyes.Length];
			for(int i=0;i<currAnim3D.faceExprEyes.Length;i++)
			{
				// Expression values not listed here leave a null entry, so AnimateEyes would get a
				// null name when that entry fires.
				if(currAnim3D.faceExprEyes[i]==Expressions.BLINK)
					anim2DEyes[i] = "Blink_1";
				else if(currAnim3D.faceExprEyes[i]==Expressions.DISAPPOINTED)
					anim2DEyes[i] = "Disappointed_1";
				else if(currAnim3D.faceExprEyes[i]==Expressions.HAPPY)
					anim2DEyes[i] = "Happy_1";
				else if(currAnim3D.faceExprEyes[i]==Expressions.SURPRISED)
					anim2DEyes[i] = "Surprised_1";
				else if(currAnim3D.faceExprEyes[i]==Expressions.PROUD)
					anim2DEyes[i] = "Proud_1";
				else if(currAnim3D.faceExprEyes[i]==Expressions.PLEASED)
					anim2DEyes[i] = "Pleased_1";
				else if(currAnim3D.faceExprEyes[i]==Expressions.NEUTRAL)
				{
					// NEUTRAL reverses the expression before it: "Happy_1" gives "HappyReverse_1".
					// It reads entry i-1, so it needs an earlier entry.
					string[] splitString = anim2DEyes[i-1].Split(new char[] {'_'});
					anim2DEyes[i] = splitString[0]+"Reverse_"+splitString[1];
				}
			}
		}
		if(currAnim3D.faceExprMouth != null){
			anim2DMouth = new string[currAnim3D.faceExprMouth.Length];
			for(int i=0;i<currAnim3D.faceExprMouth.Length;i++)
			{
				if(currAnim3D.faceExprMouth[i]==Expressions.BLINK)
					anim2DMouth[i] = "Blink_1";
				else if(currAnim3D.faceExprMouth[i]==Expressions.DISAPPOINTED)
					anim2DMouth[i] = "Disappointed_1";
				else if(currAnim3D.faceExprMouth[i]==Expressions.HAPPY)
					anim2DMouth[i] = "Happy_1";
				else if(currAnim3D.faceExprMouth[i]==Expressions.SURPRISED)
					anim2DMouth[i] = "Surprised_1";
				else if(currAnim3D.faceExprMouth[i]==Expressions.PROUD)
					anim2DMouth[i] = "Proud_1";
				else if(currAnim3D.faceExprMouth[i]==Expressions.PLEASED)
					anim2DMouth[i] = "Pleased_1";
				else if(currAnim3D.faceExprMouth[i]==Expressions.NEUTRAL)
				{
					string[] splitString = anim2DMouth[i-1].Split(new char[] {'_'});
					anim2DMouth[i] = splitString[0]+"Reverse_"+splitString[1];
				}
			}
		}
	}
	
	private void ResetHasPlayed()
	{
		// Ten flags per track; the expression arrays are indexed against these, so they are
		// expected to hold at most ten entries.
		hasPlayedEyes = new bool[10];
		for(int i=0;i<hasPlayedEyes.Length;i++)
		{	hasPlayedEyes[i] = false;}
		
		hasPlayedMouth = new bool[10];
		for(int i=0;i<hasPlayedMouth.Length;i++)
		{	hasPlayedMouth[i] = false;}
		hasPlayedSound = false;
	}
	
	public bool isPlaying2D()
	{
		return playingMouthAnim || playingEyeAnim;
	}
	
	public void EyeAnimationHasCompleted(tk2dAnimatedSprite sprite, int clipId)
	{		
		// Only a finished reverse clip clears the flag, so isPlaying2D stays true while the face
		// holds an expression.
		if(sprite.CurrentClip.name.Contains("Reverse"))
		{
			playingEyeAnim = false;
		}
	}
	public void MouthAnimationHasCompleted(tk2dAnimatedSprite sprite, int clipId)
	{	
		if(sprite.CurrentClip.name.Contains("Reverse"))
		{
			playingMouthAnim = false;
		}
	}
	
	public void Reset2DAnim()
	{
		//create reverse
		
		if(!lastEyeAnim.Contains("Reverse")
			&& lastEyeAnim != string.Empty)
		{
			// Builds the reverse of the last expression the same way Setup2DAnim does. It is
			// skipped when nothing has played or the last clip is already a reverse.
			string whichReverseAnim = lastEyeAnim.Split(new char[] {'_'})[0]+"Reverse_"+lastEyeAnim.Split(new char[] {'_'})[1];
			AnimateEyes(whichReverseAnim);
		}
		
		if(!lastMouthAnim.Contains("Reverse")
			 && lastMouthAnim != string.Empty)
		{
			string whichReverseAnim = lastMouthAnim.Split(new char[] {'_'})[0]+"Reverse_"+lastMouthAnim.Split(new char[] {'_'})[1];
			AnimateMouth(whichReverseAnim);
		}
	}
	
	public string GetCurrent3DAnimation()
	{
		// "none" stands for no animation started since this component was created.
		if(currAnim3D != null) return currAnim3D.anim3D;
		return "none";
	}
}
