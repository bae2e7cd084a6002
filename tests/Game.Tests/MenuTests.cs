// Intro, start menu, reshuffle, For Parents, settings and Play, through the player's own IntroScene and MenuScene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameTests {
	/// <summary>
	/// Xunit builds a new instance for each test and disposes it afterwards, so the constructor
	/// points Debug.output at this test's own log and Dispose puts Console.WriteLine back; the log
	/// therefore holds only lines from the current test.
	/// </summary>
	public class MenuTests : IDisposable {
		readonly List<string> log = new List<string>();

		public MenuTests() { Debug.output = log.Add; }
		public void Dispose() { Debug.output = Console.WriteLine; }

		/// <summary>
		/// The 14 characters cut off are the "Loading scene " prefix, so "Loading scene MenuScene"
		/// gives "MenuScene"; log order is kept, so tests can compare the whole sequence of loads.
		/// </summary>
		List<string> Loads() { return log.Where(l => l.StartsWith("Loading scene ")).Select(l => l.Substring(14)).ToList(); }

		static GameObject Fig(int i) { return GameObject.Find("friends_rig_low_" + i); }

		/// <summary>
		/// Each part becomes its name plus x and y rounded to thousandths, e.g. "Eye_1" at (0.1234,
		/// -0.05) gives "Eye_1123,-50". The pieces are sorted before joining with ";", so the same
		/// parts in any order give equal strings, and rounding absorbs small float differences.
		/// </summary>
		static string Sig(string[] names, Vector3[] pos) {
			return string.Join(";", names.Select((n, i) => n + Mathf.RoundToInt(pos[i].x * 1000f) + "," + Mathf.RoundToInt(pos[i].y * 1000f)).OrderBy(x => x));
		}
		/// Each figure's showcase id, found by its face parts (names and places on the head) and checked against its textures; 0 when it matches none.
		static int[] Dressed() {
			// Awake fills both showcase lists again to read every showcase. The lists the scene
			// holds are kept in left and christmas and assigned back afterwards, so reading the
			// full set does not change what the menu still has to draw from.
			List<StartCharactersClass> left = StartCharacters.characters, christmas = StartCharacters.christmasCharacters;
			Camera.main.GetComponent<StartCharacters>().Awake();
			List<StartCharactersClass> all = StartCharacters.characters.Concat(StartCharacters.christmasCharacters).ToList();
			StartCharacters.characters = left;
			StartCharacters.christmasCharacters = christmas;
			return Enumerable.Range(1, 3).Select(i => {
				FaceStampPaint[] parts = Fig(i).GetComponentsInChildren<FaceStampPaint>();
				string sig = Sig(parts.Select(p => p.name).ToArray(), parts.Select(p => p.transform.localPosition).ToArray());
				StartCharactersClass c = all.FirstOrDefault(x => Sig(x.partNames, x.partPos) == sig);
				Material m = Fig(i).transform.FindChild("GEO/LOW/Body_LOW").renderer.material;
				// The face-part match must also agree with the body material: _MainTex is that
				// showcase id's paint texture and _Current is set. A figure whose parts match no
				// showcase fails this assert.
				Assert.True(c != null && m.GetTexture("_MainTex") == Resources.Load("Textures/Characters/Char" + c.id + "_Body_paint") && m.GetTexture("_Current") != null, "figure " + i + " dressed");
				return c.id;
			}).ToArray();
		}

		[Fact]
		public void Intro() {
			// Starting from 0 means that the later check for 2 shows the intro itself set
			// antialiasing.
			QualitySettings.antiAliasing = 0;
			Kit.Start(null);
			Kit.Do("wait 1");
			// A default of -1 tells a missing key apart from a stored value, so each of the three
			// settings must have been written as 1 by the first run.
			foreach (string key in new[] { "music_enabled", "save_snapshots_enabled", "for_parents_enabled" }) Assert.Equal(1, PlayerPrefs.GetInt(key, -1));
			Assert.Equal(2, QualitySettings.antiAliasing);
			Assert.Contains("PlayFullScreenMovie: IntroMovie_mid.mp4", log);
			Assert.Equal(new[] { "IntroScene", "MenuScene" }, Loads());
			Kit.NoExceptions();
		}

		[Fact]
		public void StartMenu() {
			Kit.Start("MenuScene");
			// The array is indexed 1 to 3 to match the figure numbers, and index 0 is unused. 250
			// steps of 0.02 s sample about 5 s; the |= records whether an animation played at any
			// step. face looks for a sprite playing a clip named after itself plus "_", e.g.
			// "Eye_1" playing "Eye_1_Happy_1".
			bool[] idle = new bool[4];
			bool face = false;
			for (int f = 0; f < 250; f++) {
				Kit.Do("wait 0.02");
				for (int i = 1; i <= 3; i++) idle[i] |= Fig(i).animation.isPlaying;
				face |= UnityEngine.Object.FindObjectsOfType<tk2dAnimatedSprite>().Any(s => s.CurrentClip != null && s.CurrentClip.name.StartsWith(s.name + "_"));
			}
			Assert.True(idle[1] && idle[2] && idle[3] && face);
			Assert.Equal(1f, GameObject.Find("Music").audio.volume);
			Assert.Equal(3, Dressed().Distinct().Count(id => id > 0));
			// On the start menu, Escape quits the player.
			Kit.Do("key Escape");
			Assert.True(Engine.quit);
			Kit.NoExceptions();
		}

		[Fact]
		public void Reshuffle() {
			Kit.Start("MenuScene");
			Kit.Do("wait 1");
			int[] first = Dressed();
			Kit.Do("tap HiddenButton", "wait 0.5");
			int[] second = Dressed();
			Kit.Do("tap HiddenButton", "wait 0.5");
			int[] third = Dressed();
			// No id repeats between two consecutive draws; the first and third draws may share
			// ids.
			Assert.Empty(first.Intersect(second));
			Assert.Empty(second.Intersect(third));
			Assert.Equal(3, third.Distinct().Count(id => id > 0));
			Kit.NoExceptions();
		}

		[Fact]
		public void IdlesRefillFromTheOriginalListWhenEmpty() {
			Kit.Start("MenuScene");
			Kit.Do("wait 0.1");
			// left starts at the full original count. A refill is seen as the working list growing
			// from one step to the next. The loop gives up after 5000 × 0.02 s = 100 s. After a
			// refill, one idle has already been taken, hence the original count minus one.
			int left = LoadCharacter_StartMenu.orgIdleAnimations.Count;
			bool refilled = false;
			for (int f = 0; f < 5000 && !refilled; f++) {
				Kit.Do("wait 0.02");
				refilled = LoadCharacter_StartMenu.idleAnimations.Count > left;
				left = LoadCharacter_StartMenu.idleAnimations.Count;
			}
			Assert.True(refilled, "the idles were not drawn again once all had played");
			Assert.Equal(LoadCharacter_StartMenu.orgIdleAnimations.Count - 1, left);
			Kit.NoExceptions();
		}

		static string RightAnswer() {
			// The question has the form "a x b", e.g. "7 x 8", which gives "56".
			string[] n = ParentalLock.question.Split(" x ");
			return (int.Parse(n[0]) * int.Parse(n[1])).ToString();
		}

		[Fact]
		public void ForParents() {
			Kit.Start("MenuScene");
			// The For Parents button becomes usable only after the menu has run for a while, hence
			// the 6 s wait.
			Kit.Do("wait 6");
			GameObject button = GameObject.Find("ForParentsButton");
			Assert.True(button.collider.enabled);
			Assert.Equal(1f, button.GetComponent<UIImageButton>().target.alpha);
			Assert.NotNull(GameObject.Find("AndroidSettingsButton"));
			// The URL is cleared first, so a wrong answer leaving it null shows that no browser
			// was opened.
			AndroidBrowser.lastURL = null;
			Kit.Do("tap ForParentsButton");
			Assert.True(ParentalLock.visible);
			// While the lock is showing, tapping Play does not leave MenuScene.
			Kit.Do("tap PlayButton", "wait 3");
			Assert.Equal("MenuScene", Application.loadedLevelName);
			Kit.Do("answer 0");
			Assert.Null(AndroidBrowser.lastURL);
			Kit.Do("tap ForParentsButton");
			Kit.Do("answer " + RightAnswer());
			Assert.StartsWith("http://draletra.com/for-parents", AndroidBrowser.lastURL);
			Kit.NoExceptions();
		}

		[Fact]
		public void SettingsTakeEffectOnResume() {
			// A null scene starts from the intro, which goes on to the menu. Settings changed
			// while paused take effect only on resume.
			Kit.Start(null);
			Kit.Do("wait 6");
			AudioSource music = GameObject.Find("Music").audio;
			GameObject button = GameObject.Find("ForParentsButton");
			Assert.Equal(1f, music.volume);
			Kit.Do("pause", "setting music_enabled off", "setting for_parents_enabled off", "resume");
			Assert.Equal(0f, music.volume);
			Assert.False(button.collider.enabled);
			Assert.Equal(0f, button.GetComponent<UIImageButton>().target.alpha);
			Kit.NoExceptions();
		}

		[Fact]
		public void Play() {
			Kit.Start("MenuScene");
			Kit.Do("wait 6", "tap PlayButton", "wait 3");
			// Play passes through two intermediate scenes before reaching EditCharacter.
			Assert.Equal(new[] { "MenuScene", "EmptySceneBeforeLoader", "LoadingScene", "EditCharacter" }, Loads());
			Assert.Equal("EditCharacter", Application.loadedLevelName);
			Kit.NoExceptions();
		}
	}
}
