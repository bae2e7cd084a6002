/*
 * Fades a full-screen sprite in when the scene starts and out on request. When a fade finishes it
 * can hide the sprite and load a scene; done marks completion, and OnFade lets subclasses follow
 * each step.
 */
using UnityEngine;
using System.Collections;

public class CameraFade : MonoBehaviour {
	public UISprite fadePlane;
	public bool done = false;
	
	// Use this for initialization
	void Start () {
		fadePlane.gameObject.SetActive(true);
		FadeIn();
	}
	
	private void FadeIn() {
		StartCoroutine(this.fadeToAlpha(0f, null, true));
	}
	
	public void FadeOut(string sceneToLoad, bool inactivateWhenDone) {	
		done = false;
		fadePlane.gameObject.SetActive(true);
		StartCoroutine(this.fadeToAlpha(1f, sceneToLoad, inactivateWhenDone));
	}
	
	private IEnumerator fadeToAlpha(float alpha, string sceneToLoad, bool inactivate) {
		yield return new WaitForEndOfFrame();
		Color targetColor = Color.white;
		// The fade starts from the opposite alpha, so fading in starts fully opaque and fading out
		// starts fully clear.
		targetColor.a = 1 - alpha;
		// The exact comparison ends the loop because MoveTowards lands exactly on its target.
		while (fadePlane.color.a != alpha) {
			// The rate is 5 alpha per second, so a full fade takes about 0.2 seconds.
			targetColor.a = Mathf.MoveTowards(targetColor.a, alpha, Time.deltaTime * 5);
			OnFade(targetColor.a);
			fadePlane.color = targetColor;
			yield return new WaitForEndOfFrame();	
		}
		done = true;
		if (inactivate) {
			fadePlane.gameObject.SetActive(false);
		}
		if (sceneToLoad != null) {
			Application.LoadLevel(sceneToLoad);
		}
	}
	
	protected virtual void OnFade (float factor) {
		
	}

}
