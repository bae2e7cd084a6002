/*
 * Loads the loading scene as soon as this scene starts.
 */
using UnityEngine;

public class EmptySceneBeforeLoader : MonoBehaviour {
	void Start () {
        Application.LoadLevel("LoadingScene");
	}
}
