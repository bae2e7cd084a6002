// Save and load: paint, stamps and face parts saved on leaving a zoomed part and back in the next edit scene; which part saves what.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

namespace GameTests {
	public class SaveLoadTests {
		/// <summary>
		/// Kit.Start points HOME at a new temporary folder, and the file-listing test expects this
		/// folder to hold only what the current run saved.
		/// </summary>
		static string Docs { get { return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments); } }
		static Color32[] Paint { get { return ((Texture2D)GameObject.Find("Body").renderer.material.mainTexture).GetPixels32(); } }

		/// <summary>
		/// Stamps live in the body's _Current render texture, read back through Kit.Pixels; paint
		/// lives in its main texture.
		/// </summary>
		static Color32[] Stamps() { return Kit.Pixels((RenderTexture)GameObject.Find("Body").renderer.material.GetTexture("_Current")); }

		/// <summary>
		/// Sorting by local x keeps the two eyes in the same order before and after reloading, so
		/// positions and flips can be compared index by index.
		/// </summary>
		static GameObject[] Eyes { get { return GameObject.FindGameObjectsWithTag("Eye").OrderBy(e => e.transform.localPosition.x).ToArray(); } }

		[Fact]
		public void SaveAndLoad() {
			Kit.Start("EditCharacter");
			Kit.Do("wait 8", "tap BodyCollider", "wait 2");
			Kit.Do("tap " + Menus.At("ColorArm_8/ColorPickerButton_1"), "wait 0.5");
			Color32[] blank = Paint;
			Kit.Do("drag 512 330 512 400", "wait 0.5");
			Color32[] band = Paint, noStamps = Stamps();
			Assert.NotEqual(blank, band);
			Kit.Do("tap Button_Stamps", "wait 1.5");
			Kit.Do("longpress " + Menus.At("StampButton_5") + " 512 250", "wait 0.5");
			Color32[] stamped = Stamps();
			Assert.NotEqual(noStamps, stamped);
			Kit.Do("tap Button_Back", "wait 2", "tap HeadCollider", "wait 2", "tap Button_Faceparts", "wait 1.5");
			// Eye_3 is a mirrored part: its icon flips each time one is taken, so the second one is mirrored.
			Kit.Do("longpress " + Menus.At("Eye_3") + " 440 400", "wait 1");
			Kit.Do("longpress " + Menus.At("Eye_3") + " 580 400", "wait 2");
			GameObject[] eyes = Eyes;
			bool[] flips = eyes.Select(e => e.GetComponent<FaceStampPaint>().flipX).ToArray();
			// Sorting the flips means the test does not depend on which eye, left or right, came
			// out mirrored.
			Assert.Equal(new[] { false, true }, flips.OrderBy(f => f));
			Vector3[] at = eyes.Select(e => e.transform.localPosition).ToArray();
			Kit.Do("tap Button_Back", "wait 2");

			// Host.Start without Kit.Start keeps the same HOME and PlayerPrefs, so the new edit
			// scene loads what the first session saved.
			Host.Start("EditCharacter");
			Kit.Do("wait 8");
			Assert.Equal(band, Paint);
			Assert.Equal(stamped, Stamps());
			eyes = Eyes;
			Assert.Equal(new[] { "Eye_3", "Eye_3" }, eyes.Select(e => e.name));
			Assert.Equal(flips, eyes.Select(e => e.GetComponent<FaceStampPaint>().flipX));
			for (int i = 0; i < 2; i++) {
				Assert.True(Vector3.Distance(at[i], eyes[i].transform.localPosition) < 1e-4f, at[i] + " != " + eyes[i].transform.localPosition);
				Assert.Equal("head_JNT", eyes[i].transform.parent.name);
				Assert.Contains(eyes[i], FaceStamps.faceStamps.Cast<GameObject>());
			}
			Kit.NoExceptions();
		}

		[Fact]
		public void OnlyTheHeadSavesFaceParts() {
			Kit.Start("EditCharacter");
			Kit.Do("wait 8", "tap LegLCollider", "wait 2", "tap Button_Back", "wait 2");
			// Leaving the zoomed left leg writes paint and stamps for both legs; ordinal sorting
			// fixes the order of the expected list.
			Assert.Equal(new[] { "LegL_paint.png", "LegL_stamps.lzf", "LegR_paint.png", "LegR_stamps.lzf" }, Directory.GetFiles(Docs).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
			Assert.False(PlayerPrefs.HasKey("num_faceparts"));

			Kit.Do("tap HeadCollider", "wait 2", "tap Button_Faceparts", "wait 1.5");
			Kit.Do("longpress " + Menus.At("Eye_1") + " 510 380", "wait 2", "tap Button_Back", "wait 2");
			Assert.True(File.Exists(Path.Combine(Docs, "Head_stamps.lzf")));
			Assert.Equal(1, PlayerPrefs.GetInt("num_faceparts"));
			Assert.Equal("Eye_1", PlayerPrefs.GetString("facepart0_name"));
			// The face parts are also written out as source lines that assign partNames.
			Assert.Contains("character.partNames[0] = \"Eye_1\";", File.ReadAllText(Path.Combine(Docs, "Char_Faceparts.txt")));
			Kit.NoExceptions();
		}
	}
}
