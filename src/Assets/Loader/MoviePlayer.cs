/*
 * Picks an intro movie file from the screen height and device model, plays it fullscreen, then
 * loads the menu scene.
 */
using UnityEngine;
using System.Collections;

public class MoviePlayer : MonoBehaviour {
	void Start () {
        string clipName = "IntroMovie_low.mp4";

        // Heights above 1200 get the full clip, 401 to 1200 the mid clip, and 400 or less keep the
        // low clip; for example, 720 gives IntroMovie_mid.mp4.
        if (Screen.height > 1200) {
            clipName= "IntroMovie.mp4";
		} else if (Screen.height > 400) { 
            clipName= "IntroMovie_mid.mp4";
		}

        // Matching device models get the mid clip whatever their height.
        if (SystemInfo.deviceModel.Contains("Amazon")) {
            clipName= "IntroMovie_mid.mp4";
        }

        StartCoroutine(PlayMovie(clipName));
    }


    IEnumerator PlayMovie(string clipName) {
        yield return new WaitForSeconds(0.01f);

        // Unity pauses during fullscreen handheld playback, so the menu loads after the movie ends
        // or input cancels it.
        Handheld.PlayFullScreenMovie(clipName, Color.white, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);

        Application.LoadLevel("MenuScene");
    }
}
