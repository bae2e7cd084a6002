// Paint: the colour picker and painting bands into the zoomed part's texture.
using System.Globalization;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

namespace GameTests {
	/// What the menu tests share: zooming in, the screen point of a menu item seen by the UI camera, pixels.
	static class Menus {
		/// The edit scene zoomed on the head.
		public static void ZoomHead() {
			Kit.Start("EditCharacter");
			// The 8 s wait lets the edit scene settle; tapping the head's collider zooms in, and
			// the 2 s wait lets the zoom finish.
			Kit.Do("wait 8", "tap HeadCollider", "wait 2");
		}

		/// "x y" of a named object's collider centre as the UI camera sees it; path "Parent/Child" for names that repeat.
		public static string At(string path) { return At(Find(path)); }
		public static string At(Transform t) { return At(Point(t), Vector2.zero); }
		public static string At(Vector2 p, Vector2 offset) {
			// InvariantCulture keeps "." as the decimal point in any locale, because the command
			// strings are split on spaces, e.g. 512.5 stays "512.5" and never becomes "512,5".
			return (p.x + offset.x).ToString(CultureInfo.InvariantCulture) + " " + (p.y + offset.y).ToString(CultureInfo.InvariantCulture);
		}
		public static Vector2 Point(Transform t) {
			// The point is taken from the camera named "Camera", not Camera.main. It uses the
			// collider centre when there is a collider, else the transform's position.
			Vector3 p = GameObject.Find("Camera").camera.WorldToScreenPoint(t.collider != null ? t.collider.bounds.center : t.position);
			return new Vector2(p.x, p.y);
		}

		public static Transform Find(string path) {
			// Splitting into at most two parts finds only the first name globally and searches the
			// rest under it, so "A/B/C" looks for "B/C" beneath A.
			string[] names = path.Split(new[] { '/' }, 2);
			GameObject go = GameObject.Find(names[0]);
			return names.Length == 1 ? go.transform : go.transform.FindChild(names[1]);
		}

		public static bool Same(Color32 a, Color32 b) { return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a; }
	}

	public class PaintTests {
		static Texture2D HeadPaint { get { return (Texture2D)GameObject.Find("Head").renderer.material.mainTexture; } }

		static int Row(float screenY) {
			RaycastHit hit;
			// A ray from the main camera at x 512 and the given screen y, within 10 units and on
			// layer 11 only. The second UV set's y times the texture height gives the row; the
			// assert fails if nothing is hit.
			Assert.True(Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(512f, screenY, 0f)), out hit, 10f, 1 << 11));
			return (int)(hit.textureCoord2.y * HeadPaint.height);
		}

		/// Rows of the texture that differ from before: each must be wholly of the colour.
		static bool[] PaintedRows(Color32[] before, Color32 color) {
			Texture2D tex = HeadPaint;
			Color32[] after = tex.GetPixels32();
			// A row counts as painted if any pixel in it changed, and then every pixel in that row
			// must equal the colour exactly, so the band must cover the full width.
			bool[] rows = new bool[tex.height];
			for (int y = 0; y < tex.height; y++) {
				for (int x = 0; x < tex.width; x++) rows[y] |= !Menus.Same(before[y * tex.width + x], after[y * tex.width + x]);
				for (int x = 0; rows[y] && x < tex.width; x++) Assert.True(Menus.Same(color, after[y * tex.width + x]), "row " + y + " is not wholly the colour");
			}
			return rows;
		}

		[Fact]
		public void Paint() {
			Menus.ZoomHead();
			Kit.Do("tap " + Menus.At("ColorArm_8/ColorPickerButton_1"), "wait 0.5");
			Color32 color = GameObject.Find("HeadCollider").GetComponent<LinePaint>().color;
			Color32[] before = HeadPaint.GetPixels32();
			// Rows under the drag's start and end. With low 100 and high 140, rows 102 to 138 must
			// be painted, and any painted row must lie in 98 to 142; the two-row margin allows for
			// brush width and rounding.
			int low = Row(380f), high = Row(470f);
			Kit.Do("drag 512 380 512 470", "wait 0.5");
			bool[] rows = PaintedRows(before, color);
			for (int y = 0; y < rows.Length; y++) {
				if (y >= low + 2 && y <= high - 2) Assert.True(rows[y], "row " + y + " between the drag's rows is not painted");
				else if (rows[y]) Assert.InRange(y, low - 2, high + 2);
			}

			before = HeadPaint.GetPixels32();
			int tapRow = Row(320f);
			Kit.Do("tap 512 320", "wait 0.5");
			rows = PaintedRows(before, color);
			// A tap may land on the row under it or the one below because of rounding, and all
			// changes stay within two rows of it.
			Assert.True(rows[tapRow] || rows[tapRow - 1]);
			for (int y = 0; y < rows.Length; y++) if (rows[y]) Assert.InRange(y, tapRow - 2, tapRow + 2);
			Kit.NoExceptions();
		}

		[Fact]
		public void PickMovesTheCheckMark() {
			Menus.ZoomHead();
			Transform scroll = GameObject.Find("Panel_DraggableColorPicker").transform;
			Vector3 at = scroll.localPosition, turn = GameObject.Find("Character").transform.eulerAngles;
			// A horizontal drag low on the screen scrolls the picker at least 300 units left and
			// leaves the character's turn unchanged.
			Kit.Do("drag 700 100 400 100", "wait 1");
			Assert.True(scroll.localPosition.x < at.x - 300f, "the picker scrolls left");
			Assert.Equal(turn, GameObject.Find("Character").transform.eulerAngles);

			Transform light = Menus.Find("ColorArm_12/ColorPickerButton_1"), black = Menus.Find("ColorArm_10/ColorPickerButton_3");
			Kit.Do("tap " + Menus.At(light), "wait 0.5");
			// Picking a colour sets the LinePaint colour on every BodyColliders part. A light
			// colour gets Check_Black, black gets Check_White, and only one of the two exists at a
			// time.
			foreach (GameObject part in GameObject.FindGameObjectsWithTag("BodyColliders")) Assert.True(Menus.Same(Scenes.PaletteColor(12, 1), part.GetComponent<LinePaint>().color));
			Assert.Same(light, GameObject.Find("Check_Black").transform.parent);
			Assert.Null(GameObject.Find("Check_White"));

			Kit.Do("tap " + Menus.At(black), "wait 0.5");
			foreach (GameObject part in GameObject.FindGameObjectsWithTag("BodyColliders")) Assert.True(Menus.Same(Color.black, part.GetComponent<LinePaint>().color));
			Assert.Same(black, GameObject.Find("Check_White").transform.parent);
			Assert.Equal(new Vector3(280f, 280f, 1f), GameObject.Find("Check_White").transform.localScale);
			Assert.Null(GameObject.Find("Check_Black"));
			Kit.NoExceptions();
		}

		[Fact]
		public void SidewaysDragTurnsAndPaintsNothing() {
			Menus.ZoomHead();
			Color32[] before = HeadPaint.GetPixels32();
			Quaternion turn = GameObject.Find("Character").transform.rotation;
			// A sideways drag on the head turns the character and leaves the head's pixels
			// identical.
			Kit.Do("drag 420 420 600 420", "wait 1");
			Assert.Equal(before, HeadPaint.GetPixels32());
			Assert.NotEqual(turn, GameObject.Find("Character").transform.rotation);
			Kit.NoExceptions();
		}
	}
}
