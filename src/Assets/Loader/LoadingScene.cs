/*
 * After a 0.1 s delay, loads MenuScene asynchronously if MenuScene.activeScene is "InGame",
 * otherwise the scene at build index 3.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {
    void Awake() {
        StartCoroutine(LoadScene());
	}

    IEnumerator LoadScene() {
        yield return new WaitForSeconds(0.1f);

		AsyncOperation async;
		if(MenuScene.activeScene == "InGame") {
			async = Application.LoadLevelAsync("MenuScene");
		} else {
			async = Application.LoadLevelAsync(3);
		}

        yield return async;
    }
}
