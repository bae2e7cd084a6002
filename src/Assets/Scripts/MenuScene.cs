/*
 * Runs the start menu. The camera first plays its slide-down clip, then the GUI and play-button
 * pulse appear; the camera idle clip loops only when anti-aliasing is on. Static callbacks let
 * other components re-read settings when the app resumes. Pressing play disables the button, spins
 * and shrinks it, and pans the camera out over panOutTime while the background follows. The screen
 * fades to white partway through, then the atlas replacement is cleared and EmptySceneBeforeLoader
 * loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class MenuScene : MonoBehaviour {
	public AudioClip buttonClip;
	public UIAtlas guiPanelAtlas;
	Transform bgTrans, camTrans;
	Vector3 bgOrgPos, cameraOrgPos;
	/// <summary>
	/// LoadScene waits this long; FadeToWhite starts 1.1 s earlier, at 0.9 s.
	/// </summary>
	float panOutTime = 2f;
	Animation guiAnim, playButtonAnim;
	bool playPressed = false;
	bool shouldPlayCameraIdleAnim = true;

	/// <summary>
	/// Static multicast delegates stay null until a handler is added, hence the null checks before
	/// invoking them.
	/// </summary>
	public delegate void MusicSettingChange();
	public static MusicSettingChange MusicSettingChangeCallback;
	public delegate void SoundSettingChange();
	public static SoundSettingChange SoundSettingChangeCallback;
	public delegate void ForparentsSettingChange();
	public static ForparentsSettingChange ForparentsSettingChangeCallback;

	/// <summary>
	/// Static, so it keeps its value across scene loads; LoadingScene reads it to choose its
	/// target.
	/// </summary>
	public static string activeScene = "Menu";

	void Awake() {
		// Applies the music preference before the first frame.
		MusicSettingChanged();
		bgTrans = GameObject.Find("background").transform;
		camTrans = Camera.main.transform;
		guiAnim = GameObject.Find("Anchor").animation;
		playButtonAnim = GameObject.Find("PlayButtonBackground").animation;
		activeScene = "Menu";
		
		var guiPanelTexPath = "Textures/GUI/GUI_StartMenu";
		// LoadScene sets this replacement back to null before leaving the menu.
		guiPanelAtlas.replacement = Resources.Load(guiPanelTexPath, typeof(UIAtlas)) as UIAtlas;
	}

    void Start() {
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		guiAnim.gameObject.SetActive(false);
		animation.Play("cameraStartSlideDown");
		
		initTelvelixNews();
		ShowTelvelixNews();

		// Without anti-aliasing the camera idle clip is skipped; IntroScene enables anti-aliasing
		// only on large screens with enough memory.
		if(QualitySettings.antiAliasing == 0) {
			shouldPlayCameraIdleAnim = false;
		}

		AppRater.ShowAfterDelay(1f, 1, 3);

		// Empty strings are returned when a configuration key is missing.
		string token = AndroidConfiguration.GetString("mixpanel_token", string.Empty);
		string appName = AndroidConfiguration.GetString("mixpanel_app_name", string.Empty);
		TBGrowTool.Init(token, SystemInfo.deviceUniqueIdentifier, appName);

		MusicSettingChangeCallback += MusicSettingChanged;
    }
    
	void Update () {
		// Escape is Android's back key, so back quits the app from the menu.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}

		if (playPressed) {
			// The background moves by the camera's offset since play was pressed; for example, a
			// camera shift of -2 on x shifts the background -2 on x.
			bgTrans.position = bgOrgPos + camTrans.position - cameraOrgPos;
		} else if (!animation.isPlaying && shouldPlayCameraIdleAnim) {
			guiAnim.gameObject.SetActive(true);
			guiAnim.Play();
			animation.Play("cameraStartIdle");
			Invoke("StartPlayButtonAnim", 1);
		} else if (!animation.isPlaying && !shouldPlayCameraIdleAnim && !guiAnim.gameObject.activeInHierarchy) {
			guiAnim.gameObject.SetActive(true);
			guiAnim.Play();
			Invoke("StartPlayButtonAnim", 1);
		}
	}

	/// <summary>
	/// Called by name through Invoke, one second after the GUI appears.
	/// </summary>
	void StartPlayButtonAnim() {
		playButtonAnim.Play();
	}

	void initTelvelixNews() {
	}

	void ShowTelvelixNews() {
	}

	void HideTelvelixNews() {
	}

	public void ShowForParents() {
		// The page opens only when the parental lock reports success.
		ParentalLock.Show((bool success) => {
			if (success) {
				AndroidBrowser.OpenURL("http://draletra.com/for-parents-telvelix-mini-android/?in_app=true");
			}
		});
	}

	/// <summary>
	/// On resume (paused is false), every registered settings handler runs so components re-read
	/// their PlayerPrefs values.
	/// </summary>
	void OnApplicationPause(bool paused) {
		if (!paused) {
			if (MusicSettingChangeCallback != null) MusicSettingChangeCallback();
			if (SoundSettingChangeCallback != null) SoundSettingChangeCallback();
			if (ForparentsSettingChangeCallback != null) ForparentsSettingChangeCallback();
			MusicSettingChanged();
		}
	}

	void MusicSettingChanged() {
		AudioSource music = GameObject.Find("Music").audio;
		// Volume is 1 when music_enabled is 1 or unset, else 0; music only starts playing when it
		// is audible.
		music.volume = PlayerPrefs.GetInt("music_enabled", 1) == 1 ? 1 : 0;
		if (music.volume > 0f) {
			music.Play();
		}
	}

	void ButtonPlayPress(GameObject button)
	{
		// Play button input is ignored while the parental lock is shown.
		if(ParentalLock.visible) return;
		playButtonAnim.Stop();
		HideTelvelixNews();
	}
	
	void ButtonPlayOff(GameObject button)
	{
		if(ParentalLock.visible) return;
		// Releasing the button without completing play restarts the pulse; after play it stays
		// stopped.
		if(!playPressed) playButtonAnim.Play();
	}
	
	void ButtonPlay(GameObject button)
	{
		if(ParentalLock.visible) return;

		// Set first so that Update switches to making the background follow the camera.
		playPressed = true;
		
		GameObject.Find("Music").audio.PlayOneShot(buttonClip);
		playButtonAnim.Stop();
		// Removing the scale effect and collider stops further presses on the button.
		Object.DestroyImmediate(playButtonAnim.transform.parent.gameObject.GetComponent<UIButtonScale>());
		Object.DestroyImmediate(playButtonAnim.transform.parent.collider);
		
		// Update uses the difference between these starting positions and the current camera
		// position.
		bgOrgPos = bgTrans.position;
		cameraOrgPos = camTrans.position;
		// Stopping the camera clip leaves the tween below as the only thing moving the camera.
		animation.Stop();
		
		// The button shrinks to zero over 0.7 s while the sequence below rotates it in four 0.2 s
		// steps, 0.8 s in total.
		HOTween.To(button.transform, 0.7f, new TweenParms()
		.Prop("localScale", new Vector3(0,0,1), false)
		.Ease(EaseType.EaseInOutSine));
		
		Sequence mySequence = new Sequence(new SequenceParms());
		mySequence.Append(HOTween.To(button.transform, 0.2f, new TweenParms()
		.Prop("rotation", Quaternion.Euler(0,0,190), false)
		.Ease(EaseType.Linear)));
		mySequence.Append(HOTween.To(button.transform, 0.2f, new TweenParms()
		.Prop("rotation", Quaternion.Euler(0,0,20), false)
		.Ease(EaseType.Linear)));
		mySequence.Append(HOTween.To(button.transform, 0.2f, new TweenParms()
		.Prop("rotation", Quaternion.Euler(0,0,210), false)
		.Ease(EaseType.Linear)));
		mySequence.Append(HOTween.To(button.transform, 0.2f, new TweenParms()
		.Prop("rotation", Quaternion.Euler(0,0,40), false)
		.Ease(EaseType.Linear)));
		mySequence.Play();
		
		// Only x moves, to -1.8; y and z keep their current values.
		HOTween.To(Camera.main.transform, panOutTime, new TweenParms()
			.Prop("position", new Vector3(-1.8f, camTrans.position.y, camTrans.position.z), false)
			.Ease(EaseType.EaseInCubic));

		GameObject.Find("PlayButton").GetComponent<UIButtonMessage>().enabled = false;

		var settingsButton = GameObject.Find("AndroidSettingsButton");
		if (settingsButton != null) {
			settingsButton.SetActive(false);
		}

		var forParentsButton = GameObject.Find("ForParentsButton");
		if (forParentsButton != null) {
			forParentsButton.SetActive(false);
		}

		// Both coroutines run in parallel: the fade starts at 0.9 s and the scene load at 2 s.
		StartCoroutine("LoadScene");
		StartCoroutine("FadeToWhite");
    }

	IEnumerator LoadScene () {
		yield return new WaitForSeconds(panOutTime);
	
		// Clears the atlas replacement set in Awake before unloading unused assets.
		guiPanelAtlas.replacement = null;
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("EmptySceneBeforeLoader");
	}

	IEnumerator FadeToWhite () {
		yield return new WaitForSeconds(panOutTime-1.1f);

		GameObject.Find("WhitePlane").GetComponent<FadeIn>().FadeToWhite();
	}
}
