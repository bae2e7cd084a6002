/*
 * Each frame, gives the shared list of face stamp objects rising render queues (3010, 3020, ...),
 * so later-added stamps render after earlier ones.
 */
using System.Collections;
using UnityEngine;
 
public class FaceStamps : MonoBehaviour {
	
	public static ArrayList faceStamps = new ArrayList();
	
	void Awake () {
		faceStamps = new ArrayList();
	}
	
	void Update () {
		if (faceStamps.Count == 0) {
			return;
		}
		int value = 0;
		foreach (GameObject faceStamp in faceStamps) {
			value = value + 10;
			faceStamp.renderer.material.renderQueue = (3000 + value);
		}
	}
}
