// scratch
using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace GameTests {
	public class SaveLoadTests {
		readonly ITestOutputHelper o;
		public SaveLoadTests(ITestOutputHelper o) { this.o = o; }

		static RenderTexture BodyStamps { get { return (RenderTexture)GameObject.Find("Body").renderer.material.GetTexture("_Current"); } }
		static Color32[] Read(RenderTexture rt) {
			RenderTexture.active = rt;
			Texture2D t = new Texture2D(rt.width, rt.height);
			t.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
			RenderTexture.active = null;
			return t.GetPixels32();
		}

		[Fact]
		public void Explore() {
			Kit.Start("EditCharacter");
			o.WriteLine("docs=" + Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
			Kit.Do("wait 8", "tap BodyCollider", "wait 2");
			o.WriteLine("state " + Game.gameState + " menu " + Game.menuState);
			o.WriteLine("color " + Menus.At("ColorArm_8/ColorPickerButton_1"));
			Kit.Do("tap " + Menus.At("ColorArm_8/ColorPickerButton_1"), "wait 0.5");
			Texture2D t = (Texture2D)GameObject.Find("Body").renderer.material.mainTexture;
			Color32[] before = t.GetPixels32();
			Kit.Do("drag 512 330 512 400", "wait 0.5");
			Color32[] after = ((Texture2D)GameObject.Find("Body").renderer.material.mainTexture).GetPixels32();
			o.WriteLine("painted " + Enumerable.Range(0, after.Length).Count(i => !Menus.Same(before[i], after[i])) + " of " + after.Length + " tex " + t.width);
			Kit.Do("tap Button_Stamps", "wait 1.5");
			o.WriteLine("stamp " + Menus.At("StampButton_5"));
			Color32[] st0 = Read(BodyStamps);
			Kit.Do("longpress " + Menus.At("StampButton_5") + " 512 250", "wait 0.5");
			Color32[] st1 = Read(BodyStamps);
			o.WriteLine("stamped " + Enumerable.Range(0, st1.Length).Count(i => !Menus.Same(st0[i], st1[i])));
			Kit.Do("tap Button_Back", "wait 2");
			o.WriteLine("state " + Game.gameState + " files " + string.Join(",", Directory.GetFiles(Kit.Home, "*", SearchOption.AllDirectories)));
			Kit.Do("tap HeadCollider", "wait 2", "tap Button_Faceparts", "wait 1.5");
			o.WriteLine("eye " + Menus.At("Eye_1"));
			Kit.Do("longpress " + Menus.At("Eye_1") + " 480 400", "wait 2");
			o.WriteLine("eyes " + FaceStamps.faceStamps.Count);
			Kit.Do("tap Button_Back", "wait 2");
			o.WriteLine("state " + Game.gameState + " files " + string.Join(",", Directory.GetFiles(Kit.Home, "*", SearchOption.AllDirectories)));
			o.WriteLine(File.ReadAllText(Path.Combine(Kit.Home, "PlayerPrefs.txt")));
			GameObject eye = (GameObject)FaceStamps.faceStamps[0];
			Vector3 pos = eye.transform.localPosition; bool flip = eye.GetComponent<FaceStampPaint>().flipX;
			Host.Start("EditCharacter");
			Kit.Do("wait 8");
			Color32[] after2 = ((Texture2D)GameObject.Find("Body").renderer.material.mainTexture).GetPixels32();
			o.WriteLine("paint back " + after2.SequenceEqual(after) + " " + after2.Length);
			Color32[] st2 = Read(BodyStamps);
			o.WriteLine("stamps back " + st2.SequenceEqual(st1) + " differ " + Enumerable.Range(0, st1.Length).Count(i => !Menus.Same(st2[i], st1[i])));
			o.WriteLine("faces " + FaceStamps.faceStamps.Count + " " + string.Join(",", GameObject.FindGameObjectsWithTag("Eye").Select(e => e.name + e.transform.parent.name + e.transform.localPosition + e.GetComponent<FaceStampPaint>().flipX + e.layer)) + " was " + pos + flip);
			foreach (var e in Engine.exceptions) o.WriteLine(e.ToString().Split('\n')[0]);
		}
	}
}
