using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests {
	/// Starts the player's own scenes as a new run would: fresh saved state (PlayerPrefs, documents) in a temporary home folder, the game's statics at their start values.
	public static class Kit {
		public static string Home;

		public static void Start(string scene) {
			// Each start gets its own folder, so no test sees another's saved PlayerPrefs or
			// documents.
			Home = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Home);
			Environment.SetEnvironmentVariable("HOME", Home);
			PlayerPrefs.folder = Home;
			// A fixed seed makes the game's random draws repeat from run to run.
			UnityEngine.Random.seed = 1;
			Game.gameState = GameState.EditCharacter;
			Game.menuState = MenuState.None;
			Game.editedBodyPart = "None";
			ColorSelectWheelMain.isOpen = ColorSelectWheelMain.isOpening = ColorSelectWheelMain.isClosing = false;
			ColorSelectWheelMain.rotateSpeed = 0f;
			// armsDone is a private static and can only be reset through reflection. Otherwise one
			// test's wheel state would carry into the next.
			typeof(ColorSelectWheelMain).GetField("armsDone", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
			Host.Setup();
			Host.Start(scene);
		}

		/// The pixels of a RenderTexture, read back as PhotoButton and SaveCharacter do.
		public static Color32[] Pixels(RenderTexture rt) {
			// ReadPixels reads from the active RenderTexture, so it is set first and cleared
			// afterwards.
			RenderTexture.active = rt;
			Texture2D t = new Texture2D(rt.width, rt.height);
			t.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
			RenderTexture.active = null;
			return t.GetPixels32();
		}

		public static void Do(params string[] commands) {
			// Each command's text becomes the failure message when the host rejects it.
			foreach (string c in commands) Assert.True(Host.Do(c), c);
		}

		/// No exception but the one the scripts throw in the full body view, as Unity logs it: LinePaint.Update looks up dictionaries that hold only the zoomed states.
		public static void NoExceptions() {
			Exception other = Engine.exceptions.Find(e => !(e is KeyNotFoundException && e.StackTrace.Contains("LinePaint.Update")));
			Assert.True(other == null, other == null ? "" : other.ToString());
		}
	}
}
