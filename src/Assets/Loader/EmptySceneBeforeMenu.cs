/*
 * Forces garbage collection and unloads unused assets, then loads the loading scene.
 */
using UnityEngine;

public class EmptySceneBeforeMenu : MonoBehaviour {
    void Start () {
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        Application.LoadLevel("LoadingScene");
    }
}
