// Face parts: dragging eyes, eyebrows, noses and mouths onto the head; the device's limit; later parts over earlier ones.
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameTests {
	public class FacePartTests {
		static void FaceMenu() {
			Menus.ZoomHead();
			Kit.Do("tap Button_Faceparts", "wait 1.5");
		}

		/// Long-presses the icon and lets go with the finger at (x, y): the part lands a little above the finger.
		static GameObject Put(string icon, float x, float y) {
			// The part's tag is the icon's tag without its first four characters. Taking the parts
			// before the press lets Except find only the new one.
			GameObject[] before = GameObject.FindGameObjectsWithTag(Menus.Find(icon).tag.Substring(4));
			Kit.Do("longpress " + Menus.At(icon) + " " + x + " " + y);
			// This is null when no new part appears, as over the limit. SingleOrDefault throws if
			// more than one appears.
			return GameObject.FindGameObjectsWithTag(Menus.Find(icon).tag.Substring(4)).Except(before).SingleOrDefault();
		}

		static float IconAlpha(string icon) { return Menus.Find(icon + "/Background").GetComponent<UISprite>().alpha; }

		[Fact]
		public void FacePart() {
			FaceMenu();
			GameObject eye = Put("Eye_1", 480f, 400f);
			Assert.NotNull(eye);
			string clip = eye.GetComponent<tk2dAnimatedSprite>().CurrentClip.name;
			Assert.Contains(clip, new[] { "Eye_1_Happy_1", "Eye_1_Surprised_1", "Eye_1_Pleased_1" });
			Assert.NotNull(Put("Mouth_1", 480f, 330f));
			Kit.Do("wait 2");
			Assert.False(GameObject.Find("Character").GetComponent<AnimControl>().isPlaying2D(), "the eye's and mouth's expressions have played back");
			// A part let go on the face ends on layer 15 under head_JNT and is listed in
			// FaceStamps.faceStamps.
			Assert.Equal(15, eye.layer);
			Assert.Equal("head_JNT", eye.transform.parent.name);
			Assert.Contains(eye, FaceStamps.faceStamps.Cast<GameObject>());

			GameObject brow = Put("Eyebrow_1", 850f, 500f);
			Assert.NotEqual(15, brow.layer);
			Kit.Do("wait 1");
			// Unity's == is true for a destroyed object, which Assert.Null would not see.
			Assert.True(brow == null, "the eyebrow let go off the face is gone");
			Assert.Empty(GameObject.FindGameObjectsWithTag("Eyebrow"));
			// Only the eye and the mouth count; the eyebrow let go off the face is never added.
			Assert.Equal(2, FaceStamps.faceStamps.Count);
			Kit.NoExceptions();
		}

		[Fact]
		public void FifthEyeWaitsForARemovedOne() {
			int memory = SystemInfo.systemMemorySize;
			// As a device of 1 GB reports it: memory and graphics memory of 700 MB or more take four eyes.
			SystemInfo.systemMemorySize = 1024;
			try {
				FaceMenu();
				GameObject[] eyes = { Put("Eye_1", 440f, 390f), Put("Eye_2", 580f, 390f), Put("Eye_3", 440f, 450f), Put("Eye_4", 580f, 450f) };
				Assert.DoesNotContain(null, eyes);
				Kit.Do("wait 0.5");
				// At the limit the fifth eye's icon fades to 0.2 (to 3 places). Other kinds, like
				// Mouth_1, stay at full alpha.
				Assert.Equal(0.2f, IconAlpha("Eye_5"), 3);
				Assert.Equal(1f, IconAlpha("Mouth_1"));
				Assert.Null(Put("Eye_5", 510f, 420f));
				Kit.Do("wait 0.5");
				Assert.Equal(4, GameObject.FindGameObjectsWithTag("Eye").Length);

				// The drag starts near the eye's left edge, in small steps, so the finger is still on it when the drag is recognised.
				Vector3 on = Camera.main.WorldToScreenPoint(eyes[0].collider.bounds.center);
				// The last number is the step count, about 3 px each. For example, on.x = 440
				// drags 428 px from 422 to 850 in 142 steps.
				Kit.Do("drag " + (on.x - 18f) + " " + on.y + " 850 " + on.y + " " + (int)((868f - on.x) / 3f), "wait 1");
				Assert.True(eyes[0] == null, "the eye dragged off the face is gone");
				// Four eyes less the one removed.
				Assert.Equal(3, FaceStamps.faceStamps.Count);
				Assert.Equal(1f, IconAlpha("Eye_5"));
				Kit.NoExceptions();
			} finally {
				// Restored in finally so the next tests see the device's real size.
				SystemInfo.systemMemorySize = memory;
			}
		}

		[Fact]
		public void LaterPartsDrawOverEarlierOnes() {
			FaceMenu();
			GameObject eye = Put("Eye_2", 470f, 420f), brow = Put("Eyebrow_1", 500f, 440f);
			Kit.Do("wait 0.2");
			// A higher render queue draws later, so the eyebrow placed second draws over the eye.
			Assert.True(brow.renderer.material.renderQueue > eye.renderer.material.renderQueue);
			Kit.NoExceptions();
		}
	}
}
