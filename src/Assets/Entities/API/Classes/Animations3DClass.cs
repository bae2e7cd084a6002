/*
 * Holds one animation's settings: a 3D clip name, timed eye and mouth expressions with their
 * times, audio clips with delays, and a fade time.
 */
using UnityEngine;

public class Animations3DClass : ScriptableObject
{
	#region Public Global Variables
	
	public string 		anim3D;
	public AudioClip[]	audioClips;
	public float		audioClipDelay = 0;
	public Expressions[]faceExprEyes;
	public float[] 		exprTimeEyes;
	public Expressions[]faceExprMouth;
	public float[] 		exprTimeMouth;
	public AudioClip[]  sound;
	public float		soundDelay = 0;
	public bool			isVoiceSound = true;
	public float		fadeTime = 0.2f;
	#endregion

	public AudioClip GetAudioClip() {
		// The integer overload of Random.Range excludes its upper bound, so any index from 0 to
		// Length-1 can be picked.
		return audioClips[UnityEngine.Random.Range(0, audioClips.Length)];
	}
}
