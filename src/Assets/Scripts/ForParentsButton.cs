/*
 * Keeps the for-parents button invisible and unclickable until FadeIn, which also shows the
 * settings button and fades this one in over 0.3 s. It only fades in when for_parents_enabled is
 * 1. ForParentsChange, registered on MenuScene's static callback, re-reads the pref and shows or
 * hides the button.
 */
using UnityEngine;
using Holoville.HOTween;

public class ForParentsButton : MonoBehaviour {

	/// <summary>
	/// Static, so a later instance's Awake overwrites these for every instance.
	/// </summary>
	static Collider thisCollider;
	static UIImageButton thisButton;
	GameObject settingsButton;
	private int forParents = 0;
	
	void Awake () {
		thisButton = gameObject.GetComponent<UIImageButton>();
		thisCollider = collider;
		thisButton.target.alpha = 0;
		thisCollider.enabled = false;
	}

	void Start() {
		MenuScene.ForparentsSettingChangeCallback += ForParentsChange;
		settingsButton = GameObject.Find("AndroidSettingsButton");
		settingsButton.SetActive(false);
	}
	
	void ForParentsChange() {
		// A default of 1 means an unset pref counts as enabled.
		forParents = PlayerPrefs.GetInt("for_parents_enabled", 1);
		if (forParents == 1) {
			// Within the first 4 seconds of the level, an enabled setting does not reveal the
			// button.
			if(Time.timeSinceLevelLoad > 4) {
				thisCollider.enabled = true;
				thisButton.target.alpha = 1;	
			}
		} else {
			thisCollider.enabled = false;
			thisButton.target.alpha = 0;
		}

	}

	public void FadeIn() {
		settingsButton.SetActive(true);
		forParents = PlayerPrefs.GetInt("for_parents_enabled", 1);
		if (forParents == 1) {
			thisCollider.enabled = true;
			HOTween.To(thisButton.target, 0.3f, new TweenParms()
           	.Prop("alpha", 1f, false)
			.Ease(EaseType.Linear));
		}
	}

}
