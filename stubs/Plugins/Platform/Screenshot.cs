// Stand-in for the photo album plug-in: saves a picture as a PNG into an album folder (headless).
using System;
using System.IO;
using UnityEngine;

public static class Screenshot {
	/// The album; tests point it elsewhere.
	public static string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Pictures", "Telvelix");

	public static void SaveScreenshot(Texture2D texture) {
		Directory.CreateDirectory(folder);
		int n = 1;
		while (File.Exists(Path.Combine(folder, "Photo_" + n + ".png"))) n++;
		string path = Path.Combine(folder, "Photo_" + n + ".png");
		File.WriteAllBytes(path, texture.EncodeToPNG());
		Debug.Log("Screenshot.SaveScreenshot: " + path);
	}
}
