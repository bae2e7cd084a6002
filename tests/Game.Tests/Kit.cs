using System;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests {
	/// Starts the player's own scenes with fresh saved state (PlayerPrefs, documents) in a temporary home folder.
	public static class Kit {
		public static string Home;

		public static void Start(string scene) {
			Home = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Home);
			Environment.SetEnvironmentVariable("HOME", Home);
			PlayerPrefs.folder = Home;
			UnityEngine.Random.seed = 1;
			Host.Setup();
			Host.Start(scene);
		}

		public static void Do(params string[] commands) {
			foreach (string c in commands) Assert.True(Host.Do(c), c);
		}

		public static void NoExceptions() {
			Assert.True(Engine.exceptions.Count == 0, Engine.exceptions.Count == 0 ? "" : Engine.exceptions[0].ToString());
		}
	}
}
