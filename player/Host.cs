// The host: registers the scenes and assets, starts a scene and turns typed commands into touches, keys and simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Player {
	public static class Host {
		/// <summary>
		/// Setup has to run before Start. IntroScene is added first, so it is the scene Start loads
		/// when no name is given.
		/// </summary>
		public static void Setup() {
			Screen.width = 1024;
			Screen.height = 768;
			// The device's documents folder, where SaveCharacter writes (MyDocuments is ~/Documents once it exists).
			Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents"));
			// Clearing first means a repeated Setup does not add each scene twice.
			Engine.scenes.Clear();
			Engine.scenes.Add(new Scene("IntroScene", Scenes.Intro));
			Engine.scenes.Add(new Scene("MenuScene", Scenes.Menu));
			Engine.scenes.Add(new Scene("LoadingScene", Scenes.Loading));
			Engine.scenes.Add(new Scene("EditCharacter", Scenes.EditCharacter));
			Engine.scenes.Add(new Scene("EmptySceneBeforeLoader", Scenes.EmptySceneBeforeLoader));
			Engine.scenes.Add(new Scene("EmptySceneBeforeMenu", Scenes.EmptySceneBeforeMenu));
			Engine.scenes.Add(new Scene("AnimationMaker", Scenes.AnimationMaker));
			// Removing the handler before adding it means repeated Setup calls log each load only
			// once.
			Engine.LevelLoaded -= PrintLevel;
			Engine.LevelLoaded += PrintLevel;
			Assets.Register();
		}
		static void PrintLevel(string name) { Debug.Log("Loading scene " + name); }

		/// <summary>
		/// A null or empty name loads scene 0, the first one added in Setup.
		/// </summary>
		public static void Start(string scene) {
			Engine.Reset();
			if (string.IsNullOrEmpty(scene)) Engine.LoadScene(0);
			else Engine.LoadScene(scene);
		}

		/// Carries out one command line; returns false, saying why, when it was not understood or cannot be carried out.
		public static bool Do(string line) {
			try {
				return Carry(line);
			} catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException || e is InvalidCastException) {
				Debug.Log("Cannot do " + line.Trim() + ": " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Splits on spaces and tabs, and a blank line or one starting with # counts as done. i is
		/// the index of the next unread token, and Point moves it on. Example: "drag Button 100 200
		/// 5" reads Button's screen point, then (100,200), then 5 steps.
		/// </summary>
		static bool Carry(string line) {
			string[] t = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (t.Length == 0 || t[0].StartsWith("#")) return true;
			int i = 1;
			switch (t[0]) {
			case "tap":
				Tap(Point(t, ref i));
				return true;
			case "longpress": {
				Vector2 from = Point(t, ref i);
				// The finger is held for 1.2 s before it moves. Without a second point it lifts
				// where it went down.
				Gesture(new[] { from }, new[] { i < t.Length ? Point(t, ref i) : from }, 10, 1.2f);
				return true;
			}
			case "drag": {
				Vector2 from = Point(t, ref i), to = Point(t, ref i);
				Gesture(new[] { from }, new[] { to }, i < t.Length ? int.Parse(t[i]) : 10, 0f);
				return true;
			}
			case "pinch": {
				Vector2 at = Point(t, ref i);
				// The optional number is the total change in the gap between the fingers, so each
				// finger moves half of it. Example: "pinch 512 384 100" moves the fingers from x
				// 452 and 572 to 402 and 622, and the gap grows from 120 to 220.
				float d = i < t.Length ? Number(t[i]) / 2f : 50f;
				Gesture(new[] { at - new Vector2(60f, 0f), at + new Vector2(60f, 0f) }, new[] { at - new Vector2(60f + d, 0f), at + new Vector2(60f + d, 0f) }, 10, 0f);
				return true;
			}
			case "twist": {
				Vector2 at = Point(t, ref i);
				// The pair starts horizontal and ends turned about the point by the angle, 45
				// degrees by default, keeping the 120 gap.
				float a = (i < t.Length ? Number(t[i]) : 45f) * Mathf.Deg2Rad;
				Vector2 arm = new Vector2(60f * Mathf.Cos(a), 60f * Mathf.Sin(a));
				Gesture(new[] { at - new Vector2(60f, 0f), at + new Vector2(60f, 0f) }, new[] { at - arm, at + arm }, 10, 0f);
				return true;
			}
			case "key":
				// Enum.Parse is case-sensitive here, so the name must match the KeyCode member
				// exactly. One Step lets a frame see the key.
				Input.FeedKey((KeyCode)Enum.Parse(typeof(KeyCode), Arg(t, 1)));
				Engine.Step();
				return true;
			case "wait":
				Engine.Run(Number(Arg(t, 1)));
				return true;
			case "pause":
				Engine.Pause(true);
				return true;
			case "resume":
				Engine.Pause(false);
				Engine.Step();
				return true;
			case "setting":
				// Any value other than "on" turns the setting off.
				if (!AndroidSettings.Set(Arg(t, 1), Arg(t, 2) == "on")) throw new ArgumentException("no setting " + t[1] + " is registered (IntroScene registers them)");
				return true;
			case "answer":
				// Everything after the six letters of "answer" is passed on, so an answer may
				// contain spaces.
				ParentalLock.Answer(line.Trim().Substring(6).Trim());
				Engine.Step();
				return true;
			case "set":
				// If no frame has run yet, one runs before the object is looked up.
				if (Engine.frameCount == 0) Engine.Step();
				// The value is every token from the fourth on, joined by single spaces. Runs of
				// spaces or tabs therefore collapse to one, and a missing value gives an empty
				// string.
				Set(Arg(t, 1), Arg(t, 2), Arg(t, 3), string.Join(" ", t, 4, t.Length - 4));
				return true;
			case "send":
				if (Engine.frameCount == 0) Engine.Step();
				Find(Arg(t, 1)).SendMessage(Arg(t, 2));
				Engine.Step();
				return true;
			}
			Debug.Log("Unknown command: " + line);
			return false;
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
		static string Arg(string[] t, int i) {
			if (i >= t.Length) throw new ArgumentException("an argument is missing");
			return t[i];
		}

		static Vector2 Point(string[] t, ref int i) {
			float x;
			// Two tokens are read as x and y only when the first one parses as a number and
			// another token follows. Otherwise the token is taken as an object name.
			if (float.TryParse(Arg(t, i), NumberStyles.Float, CultureInfo.InvariantCulture, out x) && i + 1 < t.Length) {
				i += 2;
				return new Vector2(x, Number(t[i - 1]));
			}
			return ScreenPointOf(t[i++]);
		}

		static GameObject Find(string name) {
			GameObject go = GameObject.Find(name);
			if (go == null) throw new ArgumentException("No active object named " + name);
			return go;
		}

		/// A named object's collider centre, seen from the camera that renders its layer.
		public static Vector2 ScreenPointOf(string name) {
			GameObject go = Find(name);
			Vector3 centre = go.collider != null ? go.collider.bounds.center : go.transform.position;
			Camera best = null;
			foreach (Camera c in UnityEngine.Object.FindObjectsOfType<Camera>()) {
				// The enabled camera with the greatest depth whose culling mask has the object's
				// layer bit set is used (layer 14 is bit 1<<14). If there is none, Camera.main is
				// used.
				if (c.enabled && (c.cullingMask & (1 << go.layer)) != 0 && (best == null || c.depth > best.depth)) best = c;
			}
			Vector3 p = (best ?? Camera.main).WorldToScreenPoint(centre);
			return new Vector2(p.x, p.y);
		}

		/// <summary>
		/// Down, held 0.06 s, up, then 0.1 s more so the release is handled.
		/// </summary>
		public static void Tap(Vector2 at) {
			Input.FeedTouch(0, at, false);
			Engine.Run(0.06f);
			Input.FeedTouch(0, at, true);
			Engine.Run(0.1f);
		}

		/// Puts fingers down at the start points, holds them, moves them to the end points in steps and lifts them.
		public static void Gesture(Vector2[] from, Vector2[] to, int steps, float hold) {
			// All fingers go down in the same frame. Each step moves them s/steps of the way, so
			// the last step lands on the end point. With zero steps they lift straight at the end
			// points.
			for (int f = 0; f < from.Length; f++) Input.FeedTouch(f, from[f], false);
			Engine.Step();
			Engine.Run(hold);
			for (int s = 1; s <= steps; s++) {
				for (int f = 0; f < from.Length; f++) Input.FeedTouch(f, Vector2.Lerp(from[f], to[f], (float)s / steps), false);
				Engine.Step();
			}
			for (int f = 0; f < from.Length; f++) Input.FeedTouch(f, to[f], true);
			Engine.Run(0.1f);
		}

		/// The inspector: sets a public field of a component from text.
		public static void Set(string objectName, string componentName, string fieldName, string value) {
			Component c = Find(objectName).GetComponent(componentName);
			if (c == null) throw new ArgumentException(objectName + " has no component " + componentName);
			// GetField finds only public fields, instance or static, so properties and private
			// fields give the error.
			FieldInfo field = c.GetType().GetField(fieldName);
			if (field == null) throw new ArgumentException(componentName + " has no public field " + fieldName);
			field.SetValue(c, Parse(field.FieldType, value));
		}
		static object Parse(Type type, string value) {
			// List values are split on commas and each item is parsed by its own type. Example:
			// "1, 2,3" becomes a List<int> of 1, 2 and 3.
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				Type item = type.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(type);
				foreach (string part in value.Split(',')) list.Add(Parse(item, part.Trim()));
				return list;
			}
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type == typeof(string)) return value;
			if (type == typeof(AudioClip)) return Assets.Clip(value);
			// Goes through the invariant culture, so decimals use a dot. Enum names are
			// case-sensitive.
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
