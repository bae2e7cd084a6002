// The edit scene through the player's EditCharacter: edit start, zoom, rotate, idles and faces, Home, photo, clear and pattern.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

namespace GameTests {
	public class EditTests : IDisposable {
		readonly List<string> log = new List<string>();

		public EditTests() { Debug.output = log.Add; }
		public void Dispose() { Debug.output = Console.WriteLine; }

		/// The edit scene once the box has slid in, with the game's statics as a new run has them; launches: earlier runs (from the fourth on the buttons come up with the box); eye: a saved eye.
		void Edit(int launches = 3, bool eye = false) {
			Kit.Start("EmptySceneBeforeMenu");
			PlayerPrefs.SetInt("launchCount", launches);
			if (eye) {
				PlayerPrefs.SetInt("num_faceparts", 1);
				PlayerPrefs.SetString("facepart0_name", "Eye_1");
				PlayerPrefsX.SetVector3("facepart0_pos", new Vector3(0.03f, 0.02f, 0.06f));
			}
			log.Clear();
			Host.Start("EditCharacter");
			Kit.Do("wait 6");
		}

		static GameState State { get { return Game.gameState; } }
		static bool Same(Color a, Color b) { return Mathf.Abs(a.r - b.r) + Mathf.Abs(a.g - b.g) + Mathf.Abs(a.b - b.b) < 0.02f; }
		static bool InputOn { get { return (bool)typeof(InputManager).GetField("inputEnabled", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Camera.main.GetComponent<InputManager>()); } }
		static GameObject Character { get { return GameObject.Find("Character"); } }
		static float Turn { get { return Character.transform.localEulerAngles.y; } }
		static Material Mat(string obj, string name) { return GameObject.Find(obj).renderer.materials.First(m => m.name.Contains(name)); }
		static int Pattern { get { return Enumerable.Range(0, 21).First(i => Mat("box", "boxInside").mainTexture == Resources.Load("Textures/BoxPatterns/Pattern_" + i)); } }
		static float HomeAlpha { get { return GameObject.Find("Button_Home").GetComponentInChildren<UISprite>().alpha; } }
		/// The colour ChangeBackgroundPattern keeps in the named table for the pattern inside the box.
		static Color32 ColourOfPattern(string table) {
			object change = GameObject.Find("UI").GetComponent<ChangeBackgroundPattern>();
			return ((Dictionary<int, Color32>)typeof(ChangeBackgroundPattern).GetField(table, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(change))[Pattern];
		}
		static void ColoursFollowPattern() {
			Assert.True(Same(ColourOfPattern("colorForTexture"), Mat("cylinder", "dish").GetColor("_LightColor")), "the dish follows the pattern");
			Assert.True(Same(ColourOfPattern("outsideColorForTexture"), Mat("box", "boxOutsideColour").GetColor("_LightColor")), "the box outside follows the pattern");
		}
		static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.001f, expected + " != " + actual); }
		List<string> Loads() { return log.Where(l => l.StartsWith("Loading scene ")).Select(l => l.Substring(14)).ToList(); }

		[Fact]
		public void EditStart() {
			Edit(0);
			Assert.True(InputOn);
			Assert.Equal(0f, HomeAlpha);
			Edit();
			Assert.True(InputOn);
			Assert.False(Character.GetComponent<CharacterAnimation>().isFrozen);
			Assert.Equal(1f, HomeAlpha);
			Assert.True(GameObject.Find("Button_Photo").collider.enabled);
			ColoursFollowPattern();
			Assert.Equal(new[] { 2048, 2048, 1024, 1024, 1024, 1024 }, new[] { "Head", "Body", "ArmL", "ArmR", "LegL", "LegR" }.Select(p => GameObject.Find(p).renderer.material.GetTexture("_Current").width));
			Kit.NoExceptions();
		}

		[Fact]
		public void Zoom() {
			Edit();
			Kit.Do("tap HeadCollider");
			Assert.True(CharacterAnimation.anim.IsPlaying("PoseHeadStart"));
			Kit.Do("wait 2");
			Assert.Equal(GameState.ZoomedInHead, State);
			Near(new Vector3(0f, 0.33f, -0.55f), Camera.main.transform.position);
			Assert.Equal(-790f, GameObject.Find("Panel_ColorPicker").transform.localPosition.y);
			Assert.Equal(-790f, GameObject.Find("Panel_ZoomedInHead").transform.localPosition.y);
			Assert.True(GameObject.Find("Head").collider.enabled);
			Kit.Do("tap Button_Back", "wait 2");
			Assert.Equal(GameState.EditCharacter, State);
			Near(new Vector3(0f, 0.3f, -0.76f), Camera.main.transform.position);
			Assert.Equal(1f, HomeAlpha);
			Kit.Do("tap BodyCollider", "wait 2");
			Assert.Equal(GameState.ZoomedInBody, State);
			Kit.Do("key Escape", "wait 2", "tap LegLCollider", "wait 2");
			Assert.Equal(GameState.ZoomedInLegs, State);
			Kit.Do("tap 1000 740", "wait 2");
			Assert.Equal(GameState.EditCharacter, State);
			Kit.NoExceptions();
		}

		[Fact]
		public void MenusLeaveWithTheZoom() {
			Edit();
			int before = Pattern;
			Kit.Do("tap BodyCollider", "wait 2", "tap Button_Stamps", "wait 1", "tap Button_Paint", "wait 1", "tap Button_Back", "wait 2");
			Assert.Equal(-1650f, GameObject.Find("Panel_ColorPicker").transform.localPosition.y);
			Kit.Do("tap Button_Pattern", "wait 2");
			Assert.Equal((before + 1) % 21, Pattern);
			Kit.NoExceptions();
		}

		[Fact]
		public void LeavingAnEditedArmPlaysItsReaction() {
			Edit(3, true);
			string[] reactions = { "PoseLeftArmReaction", "PoseLeftArmReaction2", "PoseArmsReaction1", "PoseReactionRunDMC", "PoseReactionApplause" };
			HashSet<string> seen = new HashSet<string>();
			for (int i = 0; i < 3; i++) {
				Kit.Do("tap ArmLCollider", "wait 2");
				Vector2 arm = Host.ScreenPointOf("ArmLCollider");
				Kit.Do("drag " + Menus.At(arm, new Vector2(0f, -30f)) + " " + Menus.At(arm, new Vector2(0f, 30f)) + " 6", "key Escape");
				for (int f = 0; f < 150; f++) {
					Kit.Do("wait 0.02");
					seen.UnionWith(reactions.Where(CharacterAnimation.anim.IsPlaying));
				}
			}
			Assert.NotEmpty(seen);
			Assert.DoesNotContain(log, l => l.Contains("doesn't exist"));
			Kit.NoExceptions();
		}

		[Fact]
		public void Rotate() {
			Edit();
			Kit.Do("tap ArmRCollider", "wait 2", "drag 900 500 100 500 4", "wait 2");
			Assert.Equal(GameState.ZoomedInRightArm, State);
			Assert.InRange(Turn, 59.9f, 60.1f);
			Kit.Do("key Escape", "wait 3");
			Assert.Equal(0f, Turn, 0.01f);
			Kit.Do("drag 100 400 700 400 4");
			Assert.NotEqual(0f, Turn);
			Assert.NotEmpty(GameObject.Find("PitchEffectAudioSource").audio.played);
			Assert.Contains(new[] { "Rotate1Start", "Rotate2Start", "Rotate3Start" }, CharacterAnimation.anim.IsPlaying);
			Kit.Do("wait 3");
			Assert.Contains(new[] { "RotateReactionBig1", "RotateReactionBig2", "RotateReactionSmall1", "RotateReactionSmall2", "RotateReactionSmall3" }, CharacterAnimation.anim.IsPlaying);
			float stopped = Turn;
			Kit.Do("wait 1");
			Assert.Equal(stopped, Turn);
			Assert.Equal(Character.transform.rotation, GameObject.Find("cylinder").transform.rotation);
			Kit.Do("drag 100 400 700 400 4", "wait 3");
			Assert.Equal(Mathf.Repeat(2f * stopped, 360f), Turn, 0.1f);
			Kit.NoExceptions();
		}

		[Fact]
		public void IdlesAndFaces() {
			Edit(3, true);
			bool idle = false, face = false;
			tk2dAnimatedSprite eye = GameObject.Find("Eye_1").GetComponent<tk2dAnimatedSprite>();
			for (int f = 0; f < 300 && !(idle && face); f++) {
				Kit.Do("wait 0.02");
				idle |= new[] { "Intro_Pointing1", "Intro_Pointing2", "Intro_Pointing3" }.Any(CharacterAnimation.anim.IsPlaying);
				face |= eye.CurrentClip != null && eye.CurrentClip.name.StartsWith("Eye_1_");
			}
			Assert.True(idle, "no tutorial idle within 6 s");
			Assert.True(face, "no expression on the eye");
			Kit.NoExceptions();
		}

		[Fact]
		public void Home() {
			Edit();
			Kit.Do("key Escape", "wait 8");
			Assert.Equal(new[] { "EditCharacter", "EmptySceneBeforeMenu", "LoadingScene", "MenuScene" }, Loads());
			Assert.Contains(Resources.unloaded, o => o is Texture);
			Edit();
			Kit.Do("tap Button_Home", "wait 8");
			Assert.Equal("MenuScene", Application.loadedLevelName);
			Kit.NoExceptions();
		}

		[Fact]
		public void Photo() {
			Edit();
			Screenshot.folder = Path.Combine(Kit.Home, "album");
			Kit.Do("tap Button_Photo", "wait 5");
			string[] photos = Directory.GetFiles(Screenshot.folder);
			Assert.Single(photos);
			Texture2D png = new Texture2D(2, 2);
			png.LoadImage(File.ReadAllBytes(photos[0]));
			Assert.Equal(1024, png.width);
			Assert.Equal(768, png.height);
			Assert.True(Same(Color.white, png.GetPixel(1024 - 28 - 128 + 20, 20 + 12)), "the logo in the corner");
			Assert.True(GameObject.Find("Photo").activeSelf);
			Kit.Do("tap Photo", "wait 2");
			Assert.Null(GameObject.Find("Photo"));
			Assert.Equal(1f, HomeAlpha);
			Assert.True(GameObject.Find("Button_Photo").collider.enabled);
			Kit.NoExceptions();
		}

		[Fact]
		public void PhotoNotSaved() {
			Kit.Start(null);
			// A fourth launch: the buttons come up with the box.
			PlayerPrefs.SetInt("launchCount", 3);
			Screenshot.folder = Path.Combine(Kit.Home, "album");
			Kit.Do("wait 6", "pause", "setting save_snapshots_enabled off", "resume", "tap PlayButton", "wait 9", "tap Button_Photo", "wait 5");
			Assert.False(Directory.Exists(Screenshot.folder));
			Assert.True(GameObject.Find("Photo").activeSelf);
			Kit.Do("key Escape", "wait 2");
			Assert.Null(GameObject.Find("Photo"));
			Kit.NoExceptions();
		}

		[Fact]
		public void Clear() {
			Edit(3, true);
			Texture2D paint = (Texture2D)GameObject.Find("Body").renderer.material.mainTexture;
			paint.SetPixel(10, 10, Color.red);
			paint.Apply();
			RenderTexture stamps = (RenderTexture)GameObject.Find("Body").renderer.material.GetTexture("_Current");
			RenderTexture.active = stamps;
			GL.Clear(false, true, Color.blue);
			RenderTexture.active = null;
			Kit.Do("tap BodyCollider", "wait 2", "key Escape", "wait 2", "tap Button_Clear", "wait 12");
			Assert.Equal(Color.white, paint.GetPixel(10, 10));
			Assert.Equal(0, Kit.Pixels(stamps)[5 * stamps.width + 5].a);
			Assert.Null(GameObject.FindWithTag("Eye"));
			Assert.Equal(0, PlayerPrefs.GetInt("num_faceparts"));
			Assert.True(InputOn);
			Host.Start("EditCharacter");
			Kit.Do("wait 1");
			Assert.Null(GameObject.FindWithTag("Eye"));
			Assert.Equal(Color.white, ((Texture2D)GameObject.Find("Body").renderer.material.mainTexture).GetPixel(10, 10));
			Kit.NoExceptions();
		}

		[Fact]
		public void SwitchPattern() {
			Edit();
			int before = Pattern;
			Kit.Do("tap Button_Pattern");
			Assert.False(GameObject.Find("Button_Pattern").GetComponent<TFButtonMessage>().enabled);
			Kit.Do("wait 2");
			Assert.True(GameObject.Find("Button_Pattern").GetComponent<TFButtonMessage>().enabled);
			Assert.Equal((before + 1) % 21, Pattern);
			ColoursFollowPattern();
			Kit.NoExceptions();
		}
	}
}
