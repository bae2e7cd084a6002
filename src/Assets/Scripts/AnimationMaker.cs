/*
 * Plays a named 3D clip on the rig and, while it runs, fires timed 2D sprite expressions on tagged
 * eye, eyebrow and mouth objects plus one sound, all keyed to a shared timer. PlayAnim resets that
 * timer and the per-cue flags, finds the face sprites again and rebuilds the sprite clip names
 * before restarting the clip, so the expression lists must be filled first. Save appends C#
 * statements to a text file that rebuild the current settings as an Animations3DClass.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class AnimationMaker : MonoBehaviour {
	
	/// <summary>
	/// Private Globals
	/// </summary>
	private bool[] 				hasPlayedEyes;
	/// <summary>
	/// One flag per mouth entry so each cue fires only once per playback; hasPlayedEyes does the
	/// same for eye entries.
	/// </summary>
	private bool[] 				hasPlayedMouth;
	private bool 				hasPlayedSound;
	/// <summary>
	/// Sprite clip suffixes built by Setup2DAnims, matched by index to faceExprEyes.
	/// </summary>
	private string[] 			anim2DEyes;
	private string[] 			anim2DMouth;
	private tk2dAnimatedSprite[] eyes;
	private tk2dAnimatedSprite[] eyebrows;
	private tk2dAnimatedSprite[] mouths;
	
	/// <summary>
	/// Public Globals
	/// </summary>
	public float 				timer;
	/// <summary>
	/// Clip name in the rig's Animation, also used as the variable name in Save's output.
	/// </summary>
	public string 				anim3D;
	public AudioClip			sound;
	public float				soundDelay;
	public List<Expressions> 	faceExprEyes;
	/// <summary>
	/// Trigger times in seconds matched by index to faceExprEyes; Update reads one entry per eye
	/// flag, so it needs at least that many.
	/// </summary>
	public List<float>			anim2dTimeEyes;
	public List<Expressions> 	faceExprMouth;
	public List<float>			anim2dTimeMouth;
	public bool					play;
	public Animation 			anim;
	public int			 		selAnim;

	void Start () {
		anim = GameObject.Find ("friends_rig").animation;
		faceExprEyes = new List<Expressions>();
		anim2dTimeEyes = new List<float>();
		faceExprMouth = new List<Expressions>();
		anim2dTimeMouth = new List<float>();
		// The lists are still empty here, so the flag arrays have length zero and Update's cue
		// loops do nothing until PlayAnim.
		ResetHasPlayed();
	}
	
	void Update ()
	{
		if(anim.isPlaying)
		{
			// The timer counts from zero, set by PlayAnim, and grows only while play is set.
			if(play) timer += Time.deltaTime;
			
			///Eyes
			for(int i = 0; i < hasPlayedEyes.Length; i++){
				// The comparison is strict, so a cue at 0 fires on the first frame with a nonzero
				// deltaTime.
				if(timer > anim2dTimeEyes[i] && hasPlayedEyes[i] == false){
					hasPlayedEyes[i] = true;
					
					for(int s = 0; s < eyes.Length; s++){
						// The clip name is the sprite object's name plus the suffix, e.g. an
						// object "EyeL" with "Happy_1" plays "EyeL_Happy_1".
						eyes[s].Play(eyes[s].name + "_" + anim2DEyes[i]);
					}
					// Blink cues leave the eyebrows on their current clip.
					if(anim2DEyes[i].Contains("Blink") == false){
						for(int s = 0; s < eyebrows.Length; s++){
							eyebrows[s].Play(eyebrows[s].name + "_" + anim2DEyes[i]);
						}
					}
				}
			}
				
			///Mouth
			for(int i = 0; i < hasPlayedMouth.Length; i++){
				if(timer > anim2dTimeMouth[i] && hasPlayedMouth[i] == false){
					hasPlayedMouth[i] = true;

					// A Blink entry in the mouth list is marked played but changes no mouth
					// sprite.
					if(anim2DMouth[i].Contains("Blink") == false){
						for(int s = 0; s < mouths.Length; s++){
							mouths[s].Play(mouths[s].name + "_" + anim2DMouth[i]);
						}
					}
				}
			}
			
			///Sound
			if(sound != null && timer > soundDelay && hasPlayedSound == false)
			{
				// The flag is set first, so the sound plays once per playback.
				hasPlayedSound = true;
				Camera.main.audio.PlayOneShot(this.sound);
			}
		}
		else {
			play = false;
		}
	}
	
	public void PlayAnim(){
		play = true;
		timer = 0;
		ResetHasPlayed ();
		SetupFaceParts();
		Setup2DAnims ();
		// The clip is stopped before Play so every call restarts it from the beginning and plays
		// it once.
		anim.Stop();
		anim[anim3D].wrapMode = WrapMode.Once;
		anim.Play(anim3D);
	}
	
	public void StopAnim(){
		play = false;
		anim.Stop();
	}
	
	public void Setup2DAnims () {
		/// Eyes
		anim2DEyes = new string[faceExprEyes.Count];
		
		for(int i = 0; i < faceExprEyes.Count; i++){
			if(faceExprEyes[i] == Expressions.BLINK){
				anim2DEyes[i] = "Blink_1";
			}
			else if(faceExprEyes[i] == Expressions.DISAPPOINTED){
				anim2DEyes[i] = "Disappointed_1";
			}
			else if(faceExprEyes[i] == Expressions.HAPPY){
				anim2DEyes[i] = "Happy_1";
			}
			else if(faceExprEyes[i] == Expressions.SURPRISED){
				anim2DEyes[i] = "Surprised_1";
			}
			else if(faceExprEyes[i] == Expressions.PROUD){
				anim2DEyes[i] = "Proud_1";
			}
			else if(faceExprEyes[i] == Expressions.PLEASED){
				anim2DEyes[i] = "Pleased_1";
			}
			else if(faceExprEyes[i] == Expressions.NEUTRAL){
				// NEUTRAL reverses the previous entry: "Happy_1" becomes "HappyReverse_1", and a
				// second NEUTRAL gives "HappyReverseReverse_1". It reads index i-1, so it needs an
				// earlier entry.
				string[] s = anim2DEyes[i-1].Split('_');
				anim2DEyes[i] = s[0] + "Reverse"+"_" + s[1];
			}
		}
		
		/// Mouth
		anim2DMouth = new string[faceExprMouth.Count];
		
		for(int i = 0; i < faceExprMouth.Count; i++){
			if(faceExprMouth[i] == Expressions.BLINK){
				anim2DMouth[i] = "Blink_1";
			}
			else if(faceExprMouth[i] == Expressions.DISAPPOINTED){
				anim2DMouth[i] = "Disappointed_1";
			}
			else if(faceExprMouth[i] == Expressions.HAPPY){
				anim2DMouth[i] = "Happy_1";
			}
			else if(faceExprMouth[i] == Expressions.SURPRISED){
				anim2DMouth[i] = "Surprised_1";
			}
			else if(faceExprMouth[i] == Expressions.PROUD){
				anim2DMouth[i] = "Proud_1";
			}
			else if(faceExprMouth[i] == Expressions.PLEASED){
				anim2DMouth[i] = "Pleased_1";
			}
			else if(faceExprMouth[i] == Expressions.NEUTRAL){
				// As with the eyes, NEUTRAL builds the reverse of the previous mouth entry and
				// needs an earlier entry.
				string[] s = anim2DMouth[i-1].Split('_');
				anim2DMouth[i] = s[0] + "Reverse"+"_" + s[1];
			}
		}
	}
	
	public void SetupFaceParts(){
		// The tagged objects are searched again on each PlayAnim, so face parts present at that
		// moment are used.
		GameObject[] eyesGO = GameObject.FindGameObjectsWithTag("Eye");
		GameObject[] eyebrowsGO = GameObject.FindGameObjectsWithTag("Eyebrow");
		GameObject[] mouthsGO = GameObject.FindGameObjectsWithTag("Mouth");
		
		eyes = new tk2dAnimatedSprite[eyesGO.Length];
		eyebrows = new tk2dAnimatedSprite[eyebrowsGO.Length];
		mouths = new tk2dAnimatedSprite[mouthsGO.Length];
		
		for(int i = 0; i < eyesGO.Length; i++){
			eyes[i] = eyesGO[i].GetComponent<tk2dAnimatedSprite>();
		}
		for(int i = 0; i < eyebrowsGO.Length; i++){
			eyebrows[i] = eyebrowsGO[i].GetComponent<tk2dAnimatedSprite>();
		}
		for(int i = 0; i < mouthsGO.Length; i++){
			mouths[i] = mouthsGO[i].GetComponent<tk2dAnimatedSprite>();
		}
	}
	
	public void Save(){
		// The output is source text: anim3D becomes the variable name, and fadeTime is always
		// written as 0.2f.
		AddString(anim3D + " = ScriptableObject.CreateInstance<Animations3DClass>();\n");
		AddString(anim3D + ".anim3D = \"" + anim3D + "\";\n");
		AddString(anim3D + ".fadeTime = 0.2f;\n");
		
		AddString(anim3D + ".faceExprEyes = new Expressions[" + faceExprEyes.Count.ToString() + "];\n");
		AddString(anim3D + ".exprTimeEyes = new float[" + anim3D + ".faceExprEyes.Length];\n");
		for(int i = 0; i < faceExprEyes.Count; i++){
			AddString(anim3D + ".faceExprEyes[" + i + "] = Expressions." + faceExprEyes[i] + ";\n");
			AddString(anim3D + ".exprTimeEyes[" + i + "] = " + anim2dTimeEyes[i] + "f;\n");
		}
		
		AddString(anim3D + ".faceExprMouth = new Expressions[" + faceExprMouth.Count.ToString() + "];\n");
		AddString(anim3D + ".exprTimeMouth = new float[" + anim3D + ".faceExprMouth.Length];\n");
		for(int i = 0; i < faceExprMouth.Count; i++){
			AddString(anim3D + ".faceExprMouth[" + i + "] = Expressions." + faceExprMouth[i] + ";\n");
			AddString(anim3D + ".exprTimeMouth[" + i + "] = " + anim2dTimeMouth[i] + "f;\n");
		}
		
		// The clip is written as a bare identifier from its name, so sound must be set before
		// saving.
		AddString(anim3D + ".sound = " + this.sound.name + ";\n");
		AddString(anim3D + ".soundDelay = " + this.soundDelay + "f;\n");
		
		AddString("\n");
	}
	
	private void AddString(string appendString){
		// The relative path resolves against the working directory; each Save appends, so earlier
		// entries remain.
		File.AppendAllText("AnimSave.txt", appendString);
	}
	
	private void ResetHasPlayed(){
		// The flags are re-created at the current list sizes, so lists edited between plays still
		// match the flag counts.
		hasPlayedEyes = new bool[faceExprEyes.Count];
		for(int i = 0; i < hasPlayedEyes.Length; i++){
			hasPlayedEyes[i] = false;
		}
		
		hasPlayedMouth = new bool[faceExprMouth.Count];
		for(int i = 0; i < hasPlayedMouth.Length; i++){
			hasPlayedMouth[i] = false;
		}
		
		hasPlayedSound = false;
	}
}
