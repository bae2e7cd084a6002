/*
 * Plays random idle clips on the menu character. Idle clips come from the shared pool in
 * LoadCharacter_StartMenu, and each played clip is removed so clips don't repeat until the pool
 * empties and is refilled from the full copy.
 */
using UnityEngine;

public class AnimateCharacterStartMenu : MonoBehaviour {
	float timeToNextIdle;
	AnimControl animControl;
	string[] animList;
	
	// Use this for initialization
	void Start () {
		animControl = GetComponent<AnimControl>();
		timeToNextIdle = Random.Range(0.2f, 1.2f);
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown pauses while any clip plays, so each wait starts when the previous clip
		// ends.
		if (!animation.isPlaying) {
			timeToNextIdle -= Time.deltaTime;
		}

		if (timeToNextIdle < 0) {
			if (LoadCharacter_StartMenu.idleAnimations.Count == 0) {
				foreach (Animations3DClass anim in LoadCharacter_StartMenu.orgIdleAnimations) {
					LoadCharacter_StartMenu.idleAnimations.Add(anim);
				}
			}
			int idleIndex = Random.Range(0,LoadCharacter_StartMenu.idleAnimations.Count-1);
			animControl.Play3D(LoadCharacter_StartMenu.idleAnimations[idleIndex], false);
			LoadCharacter_StartMenu.idleAnimations.RemoveAt(idleIndex);
			// The next wait is 0.5 to 2 seconds of idle time.
			timeToNextIdle = Random.Range(0.5f, 2f);
		}
	}
}
