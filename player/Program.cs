// The start: plays the host's part (Unity's editor and player) for the game's scripts.
using System;
using UnityEngine;

namespace Player {
	public static class Program {
		public static void Main(string[] args) {
			Host.Setup();
			Host.Start(args.Length > 0 ? args[0] : null);
			string line;
			while (!Engine.quit && (line = Console.ReadLine()) != null) {
				if (line.Trim() == "quit") break;
				Host.Do(line);
			}
		}
	}
}
