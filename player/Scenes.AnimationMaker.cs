// The AnimationMaker scene: the animators' tool with the figure, its face parts and the main camera's AudioSource.
using UnityEngine;

namespace Player {
	public static partial class Scenes {
		public static void AnimationMaker() {
			GameObject cam = Make("Main Camera", null, new Vector3(0f, 0.25f, 1f), 0, "MainCamera");
			cam.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			cam.AddComponent<Camera>();
			cam.AddComponent<AudioSource>();
			Figure.Build("friends_rig", null);
			GameObject head = GameObject.Find("head_JNT");
			FacePart("Eye_1", head, new Vector3(-0.03f, 0.05f, 0.062f), false);
			FacePart("Eye_1", head, new Vector3(0.03f, 0.05f, 0.062f), true);
			FacePart("Eyebrow_1", head, new Vector3(-0.03f, 0.08f, 0.062f), false);
			FacePart("Eyebrow_1", head, new Vector3(0.03f, 0.08f, 0.062f), true);
			FacePart("Mouth_1", head, new Vector3(0f, 0f, 0.062f), false);
			Make("AnimationMaker").AddComponent<global::AnimationMaker>();
		}

		/// A face part from its prefab on the head, named as the game names placed parts (the clips are "<name>_<expression>").
		static void FacePart(string name, GameObject head, Vector3 localPosition, bool flipX) {
			GameObject part = (GameObject)Object.Instantiate(Resources.Load("Prefabs/" + name));
			part.name = name;
			part.transform.parent = head.transform;
			part.transform.localRotation = Quaternion.identity;
			part.transform.localPosition = localPosition;
			part.GetComponent<FaceStampPaint>().flipX = flipX;
		}
	}
}
