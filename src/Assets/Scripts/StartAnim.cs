/*
 * Finds the ForParentsButton object, if present, and calls FadeIn to reveal it.
 */
using UnityEngine;

public class StartAnim : MonoBehaviour {
	public void StartAnimComplete() {
		var forParentsButton = GameObject.Find("ForParentsButton");
		if (forParentsButton != null) {
			forParentsButton.GetComponent<ForParentsButton>().FadeIn();
		}
	}
}
