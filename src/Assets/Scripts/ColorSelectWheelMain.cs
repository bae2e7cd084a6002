/*
 * Spins a colour wheel through static state shared with the button scripts. Drags set rotateSpeed,
 * and Update turns it into a wrapped rotation with decay and clicking sounds. Open and Close set
 * flags that stay set until ArmDone has been called 20 times. SelectColor sends a button's
 * background colour to UserInteraction and stores its arm, so that Open can turn the wheel back to
 * it.
 */
using UnityEngine;

public class ColorSelectWheelMain : MonoBehaviour 
{
	//Static variables
	public static float rotation = 180;
	public static float rotateSpeed = 0;
	public static bool isRotating = false;
	public static bool isOpening = false;
	public static bool isClosing = false;
	public static bool isOpen = false;
	private static int armsDone = 0;
	private static int selectedArm;
	private static UserInteraction userInteraction;
	public AudioClip[] palettebRotateClips;
	public AudioClip closeClip;
	public AudioClip openClip;
	public static AudioClip palettebCloseClip;
	public static AudioClip palettebOpenClip;
	
	//Private variables
	private float slowForce = 0.12f;
	private Transform myTrans;
	private float soundTime = 0;
	private AudioSource audioSource;

	// Use this for initialization
	void Start () 
	{
		myTrans = transform;
		// This must be assigned before the initial SelectColor call in Start, because that static
		// method uses this reference.
		userInteraction = GameObject.Find("UI").GetComponent<UserInteraction>();
		audioSource = GameObject.Find("PitchEffectAudioSource").audio;

		//Set to initial color
		SelectColor(GameObject.Find("Button_WheelArm_15").transform.FindChild("WheelButton_2").gameObject);

		//Set Colors!
		UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>();
		foreach (UISprite sprite in sprites)
		{
			if(sprite.name.Contains("Background"))
			{
				sprite.color = sprite.color + userInteraction.colorModifier;
			}
		}
		
		palettebOpenClip = openClip;
		palettebCloseClip = closeClip;
	}

	void Update () 
	{
		if(isOpening == false && isClosing == false)
		{
			if(rotateSpeed != 0)
			{
				//Handle sound
				soundTime -= Mathf.Abs(rotateSpeed);
				// soundTime drops by the speed each frame, so faster spins click more often; at
				// speed 2, a click plays about every 5 frames.
				if(soundTime <= 0)
				{
					audio.volume = 1;
					// Pitch rises toward 1 with speed. Below speed 5 the formula falls under 0.8
					// and is clamped; at speed 10 it gives 0.9.
					audio.pitch = 1 - (1 / Mathf.Abs(rotateSpeed));
					if(audio.pitch < 0.8)
					{
						audio.pitch = 0.8f;
					}
					audio.PlayOneShot(palettebRotateClips[Random.Range(0, palettebRotateClips.Length)]);
					soundTime = 10;
				}
					
				//Handle Rotation
				if(rotateSpeed < -0.3f || rotateSpeed > 0.3f)
				{
					rotation -= rotateSpeed;
					
					
					if(rotation >= 600)
					{
						rotation -= 600;
					}
					if(rotation < 0)
					{
						rotation += 600;
					}
					
					// Each frame keeps 94% of the speed, because slowForce 0.12 is halved. Once
					// the speed falls within ±0.3, it is set to zero.
					rotateSpeed -= slowForce * rotateSpeed * 0.5f;
				}
				else
				{	
					rotateSpeed = 0;
				}
			}
		}
		else
		{
			rotateSpeed = 0;
		}
	}
	
	public static void Close()
	{
		if(!isOpening && !isClosing)
		{
			isClosing = true;
			isOpen = false;
			Camera.main.audio.PlayOneShot(palettebCloseClip);
		}
	}
	
	public static void Open()
	{
		if(!isOpening && !isClosing)
		{
			isOpening = true;
			isOpen = true;
			Camera.main.audio.PlayOneShot(palettebOpenClip);
			// Rotation is taken from the stored arm. For example, arm 15 gives 30, and arm 10
			// gives -120, which wraps to 480.
			rotation = (selectedArm-14) * 30;

			if(rotation < 0)
				rotation += 600;
		}
	}
	
	public static void ArmDone()
	{
		armsDone += 1;
		// An open or close counts as finished only after 20 calls. The counter then resets so that
		// the next animation counts from zero.
		if(armsDone == (20))
		{
			isClosing = false;
			isOpening = false;
			armsDone = 0;
		}
	}
	
	public static void SelectColor(GameObject selection)
	{
		userInteraction.SetColorFromPaletteB(selection.transform.FindChild("Background").GetComponent<UISprite>().color);
		selectedArm = int.Parse(selection.transform.parent.name.Split('_')[2]);
	}
}
