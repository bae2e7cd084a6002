// Stand-in for the parental gate plug-in: asks an adult a multiplication and waits for the typed answer (headless).
using System;
using UnityEngine;

public static class ParentalLock {
	static Action<bool> callback;
	static int expected;

	public static bool visible { get; private set; }
	public static string question { get; private set; }

	public static void Show(Action<bool> onDone) {
		int a = UnityEngine.Random.Range(3, 10), b = UnityEngine.Random.Range(3, 10);
		expected = a * b;
		question = a + " x " + b;
		callback = onDone;
		visible = true;
		Debug.Log("ParentalLock: ask an adult: " + question + " = ?");
	}

	/// The adult's answer: closes the question and calls back true only for the right number.
	public static void Answer(string text) {
		if (!visible) return;
		int n;
		bool right = int.TryParse(text.Trim(), out n) && n == expected;
		Action<bool> done = callback;
		visible = false;
		callback = null;
		Debug.Log("ParentalLock: " + (right ? "right" : "wrong") + " answer");
		if (done != null) done(right);
	}
}
