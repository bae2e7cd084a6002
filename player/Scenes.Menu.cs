using UnityEngine;

namespace Player {
	public static partial class Scenes {
		public static void Intro() { }
		public static void Menu() { }
		public static void Loading() { }
		public static void EmptySceneBeforeLoader() { }
		public static void EmptySceneBeforeMenu() { }
	}
}
