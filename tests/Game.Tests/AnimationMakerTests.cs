// The animation maker, filled in and played through the player's set and send commands.
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

namespace GameTests {
	public class AnimationMakerTests {
		const string Maker = "set AnimationMaker AnimationMaker ";

		static void Fill(string eyes, string mouth) {
			Kit.Start("AnimationMaker");
			Kit.Do(Maker + "anim3D CharacterIdle5Giggle", Maker + "faceExprEyes " + eyes, Maker + "anim2dTimeEyes 0.2,1.0",
				Maker + "faceExprMouth " + mouth, Maker + "anim2dTimeMouth 0.3,1.2", Maker + "sound giggle", Maker + "soundDelay 0.5");
		}

		static void Showing(string tag, string expression) {
			GameObject[] parts = GameObject.FindGameObjectsWithTag(tag);
			Assert.NotEmpty(parts);
			foreach (GameObject part in parts) {
				tk2dSpriteAnimationClip clip = part.GetComponent<tk2dAnimatedSprite>().CurrentClip;
				Assert.Equal(expression == null ? null : part.name + "_" + expression, clip == null ? null : clip.name);
			}
		}

		static int Sounds() { return Camera.main.audio.played.Count; }

		[Fact]
		public void Play() {
			Fill("HAPPY,NEUTRAL", "SURPRISED,NEUTRAL");
			Animation rig = GameObject.Find("friends_rig").animation;
			Kit.Do("send AnimationMaker PlayAnim", "wait 0.1");
			Assert.True(rig.IsPlaying("CharacterIdle5Giggle"));
			Showing("Eye", null);
			Kit.Do("wait 0.16");
			Showing("Eye", "Happy_1");
			Showing("Eyebrow", "Happy_1");
			Showing("Mouth", null);
			Kit.Do("wait 0.1");
			Showing("Mouth", "Surprised_1");
			Assert.Equal(0, Sounds());
			Kit.Do("wait 0.7");
			Showing("Eye", "HappyReverse_1");
			Showing("Eyebrow", "HappyReverse_1");
			Showing("Mouth", "Surprised_1");
			Assert.Equal(1, Sounds());
			Kit.Do("wait 0.2");
			Showing("Mouth", "SurprisedReverse_1");
			Kit.Do("wait 3");
			Assert.False(rig.isPlaying);
			Assert.Equal(1, Sounds());
			Assert.Equal("giggle", Camera.main.audio.played[0].name);
			Kit.NoExceptions();
		}

		[Fact]
		public void BlinkLeavesEyebrowsAndMouth() {
			Fill("BLINK,NEUTRAL", "BLINK,NEUTRAL");
			Kit.Do("send AnimationMaker PlayAnim", "wait 0.3");
			Showing("Eye", "Blink_1");
			Showing("Eyebrow", null);
			Showing("Mouth", null);
			Kit.NoExceptions();
		}

		[Fact]
		public void StopAnim() {
			Fill("HAPPY,NEUTRAL", "SURPRISED,NEUTRAL");
			Kit.Do("send AnimationMaker PlayAnim", "wait 0.1", "send AnimationMaker StopAnim", "wait 1.5");
			Assert.False(GameObject.Find("friends_rig").animation.isPlaying);
			Showing("Eye", null);
			Assert.Equal(0, Sounds());
			Kit.NoExceptions();
		}

		[Fact]
		public void Save() {
			Fill("HAPPY,NEUTRAL", "SURPRISED,NEUTRAL");
			string was = Directory.GetCurrentDirectory();
			CultureInfo culture = CultureInfo.CurrentCulture;
			Directory.SetCurrentDirectory(Kit.Home);
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			try {
				Kit.Do("send AnimationMaker Save", "send AnimationMaker Save");
			} finally {
				Directory.SetCurrentDirectory(was);
				CultureInfo.CurrentCulture = culture;
			}
			string[] lines = File.ReadAllLines(Path.Combine(Kit.Home, "AnimSave.txt"));
			string a = "CharacterIdle5Giggle";
			string[] expected = {
				a + " = ScriptableObject.CreateInstance<Animations3DClass>();",
				a + ".anim3D = \"" + a + "\";",
				a + ".fadeTime = 0.2f;",
				a + ".faceExprEyes = new Expressions[2];",
				a + ".exprTimeEyes = new float[" + a + ".faceExprEyes.Length];",
				a + ".faceExprEyes[0] = Expressions.HAPPY;",
				a + ".exprTimeEyes[0] = 0.2f;",
				a + ".faceExprEyes[1] = Expressions.NEUTRAL;",
				a + ".exprTimeEyes[1] = 1f;",
				a + ".faceExprMouth = new Expressions[2];",
				a + ".exprTimeMouth = new float[" + a + ".faceExprMouth.Length];",
				a + ".faceExprMouth[0] = Expressions.SURPRISED;",
				a + ".exprTimeMouth[0] = 0.3f;",
				a + ".faceExprMouth[1] = Expressions.NEUTRAL;",
				a + ".exprTimeMouth[1] = 1.2f;",
				a + ".sound = giggle;",
				a + ".soundDelay = 0.5f;",
				""
			};
			Assert.Equal(expected, lines[..18]);
			Assert.Equal(expected, lines[18..]);
			Kit.NoExceptions();
		}
	}
}
