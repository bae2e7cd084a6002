// Stamps: the colour wheel, stamping the zoomed part, pinch limits, a stamp dropped off the part, lifting the last stamp.
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace GameTests {
	public class StampTests {
		static RenderTexture HeadStamps { get { return (RenderTexture)GameObject.Find("Head").renderer.material.GetTexture("_Current"); } }
		static UserInteraction UI { get { return GameObject.Find("UI").GetComponent<UserInteraction>(); } }

		static void StampMenu() {
			Menus.ZoomHead();
			Kit.Do("tap Button_Stamps", "wait 1.5");
		}

		/// The stamp's print: its texture times the colour.
		static Color32 Print(int stamp, Color color) {
			// The pixel at (32, 32) of the stamp texture is multiplied component-wise by the
			// colour and converted to Color32.
			return ((Texture2D)Resources.Load("Textures/Stamps/Stamp" + stamp, typeof(Texture2D))).GetPixel(32, 32) * color;
		}

		/// <summary>
		/// RGB may differ by 1 to allow rounding in the render texture; alpha must match exactly.
		/// </summary>
		static bool Near(Color32 a, Color32 b) { return Mathf.Abs(a.r - b.r) <= 1 && Mathf.Abs(a.g - b.g) <= 1 && Mathf.Abs(a.b - b.b) <= 1 && a.a == b.a; }

		/// Stamps StampButton_n, let go with the finger at (512, 300): the changed pixels are the print's colour, around the point under the stamp (120 px above the finger; the head's front face is a tall strip of its texture).
		static Color32[] StampHead(int n, Color color) {
			Color32[] before = Kit.Pixels(HeadStamps);
			Kit.Do("longpress " + Menus.At("StampButton_" + n) + " 512 300", "wait 0.5");
			RaycastHit hit;
			// The stamp sits 120 px above the release point (512, 300), so the ray goes through
			// (512, 420). It reads the first UV set on layer 11.
			Assert.True(Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(512f, 420f, 0f)), out hit, 10f, 1 << 11));
			// The width serves as both the column count and the row stride, so the index cy * size
			// + cx treats the texture as square.
			int size = HeadStamps.width, cx = (int)(hit.textureCoord.x * size), cy = (int)(hit.textureCoord.y * size);
			Color32[] after = Kit.Pixels(HeadStamps);
			Assert.True(Near(Print(n, color), after[cy * size + cx]), "the print is under the stamp");
			for (int i = 0; i < after.Length; i++) {
				if (Menus.Same(before[i], after[i])) continue;
				Assert.True(Near(Print(n, color), after[i]), "printed in the stamp's colour");
				// Changed pixels must lie within size/8 columns and size/5 rows of the centre,
				// e.g. ±64 and ±102 for a size of 512.
				Assert.InRange(i % size, cx - size / 8, cx + size / 8);
				Assert.InRange(i / size, cy - size / 5, cy + size / 5);
			}
			// The pixels from before stamping are returned so callers can check that later steps
			// restore them.
			return before;
		}

		[Fact]
		public void Stamp() {
			StampMenu();
			StampHead(5, UI.currentPaletteBColor);
			Assert.Equal(1f, Menus.Find("StampButton_5/StampImage_5").GetComponent<UISprite>().alpha);
			Kit.NoExceptions();
		}

		[Fact]
		public void StampDraggedFromNearItsIconsEdge() {
			StampMenu();
			Color32[] before = Kit.Pixels(HeadStamps);
			// The drag starts 30 px above the icon's centre and reaches (512, 350) in 30 steps.
			Kit.Do("drag " + Menus.At(Menus.Point(Menus.Find("StampButton_5")), new Vector2(0f, 30f)) + " 512 350 30", "wait 0.5");
			Assert.NotEqual(before, Kit.Pixels(HeadStamps));
			Kit.NoExceptions();
		}

		[Fact]
		public void WheelColoursAndSpins() {
			StampMenu();
			Assert.True(ColorSelectWheelMain.isOpen, "the wheel opens on the first visits");
			Kit.Do("tap " + Menus.At("Button_WheelArm_17/WheelButton_2"), "wait 0.5");
			// Tapping button 2 of arm 17 tints the stamp icon with that palette colour plus
			// colorModifier.
			Assert.True(Near(Scenes.PaletteColor(17, 2) + UI.colorModifier, Menus.Find("StampButton_9/StampImage_9").GetComponent<UISprite>().color));

			ColorSelectWheelMain wheel = GameObject.Find("Panel_ColorWheel").GetComponent<ColorSelectWheelMain>();
			float turn = ColorSelectWheelMain.rotation, pivot = GameObject.Find("WheelPivot_15").transform.eulerAngles.z;
			Vector2 arm = Menus.Point(Menus.Find("Button_WheelArm_15"));
			// A short vertical flick across arm 15, from 50 px above to 50 px below in 5 steps,
			// sets the wheel spinning, and one of palettebRotateClips plays. After 3 s the speed
			// is back to 0 with the rotation changed, and one more second changes nothing.
			Kit.Do("drag " + Menus.At(arm, new Vector2(0f, 50f)) + " " + Menus.At(arm, new Vector2(0f, -50f)) + " 5", "wait 0.2");
			Assert.NotEqual(0f, ColorSelectWheelMain.rotateSpeed);
			Assert.Contains(wheel.audio.played, wheel.palettebRotateClips.Contains);
			Kit.Do("wait 3");
			Assert.Equal(0f, ColorSelectWheelMain.rotateSpeed);
			float stopped = ColorSelectWheelMain.rotation;
			Assert.NotEqual(turn, stopped);
			Assert.NotEqual(pivot, GameObject.Find("WheelPivot_15").transform.eulerAngles.z);
			Kit.Do("wait 1");
			Assert.Equal(stopped, ColorSelectWheelMain.rotation);
			Kit.NoExceptions();
		}

		[Fact]
		public void PinchClampsTheSize() {
			StampMenu();
			Kit.Do("longpress " + Menus.At("StampButton_3") + " 512 300", "wait 0.5");
			// Pinches far past each limit show the exact clamps: 0.06 × 0.45 = 0.027 and 0.06 ×
			// 1.2 = 0.072.
			Assert.Equal(0.06f, UI.currentStamp.decalScale, 4);
			// Pinches on the printed stamp, 120 px above where the finger let go of it.
			Kit.Do("pinch 512 420 -115", "wait 0.5");
			Assert.Equal(0.06f * 0.45f, UI.currentStamp.decalScale, 4);
			Kit.Do("pinch 512 420 600", "wait 0.5");
			Assert.Equal(0.06f * 1.2f, UI.currentStamp.decalScale, 4);
			Kit.NoExceptions();
		}

		[Fact]
		public void DroppedOffThePartPrintsNothing() {
			StampMenu();
			Color32[] before = Kit.Pixels(HeadStamps);
			// Letting go at (900, 500) is off the head, so nothing is printed and the dragged
			// stamp is hidden.
			Kit.Do("longpress " + Menus.At("StampButton_7") + " 900 500", "wait 1");
			Assert.Equal(before, Kit.Pixels(HeadStamps));
			Assert.False(UI.currentStamp.renderer.enabled);
			Kit.NoExceptions();
		}

		[Fact]
		public void GrabbingTheLastStampLiftsIt() {
			StampMenu();
			Color32[] before = StampHead(5, UI.currentPaletteBColor);
			Assert.NotEqual(before, Kit.Pixels(HeadStamps));
			// The drag starts on the print at (512, 420) and ends off the part, which lifts the
			// stamp and restores the pixels exactly.
			Kit.Do("drag 512 420 900 520", "wait 1");
			Assert.Equal(before, Kit.Pixels(HeadStamps));
			Kit.NoExceptions();
		}
	}
}
