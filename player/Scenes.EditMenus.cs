// The edit scene's four menus: colour picker, colour wheel, stamps and face parts panels, their tabs, and the two stamps.
using UnityEngine;

namespace Player {
	public static partial class Scenes {
		/// The picker's and the wheel's colours: arm 10 white, grey and black, the others hues (arm 6 blue), light, full and dark.
		public static Color PaletteColor(int arm, int button) {
			// Arm 10 is the grey arm: button 1 is white, 2 is mid grey and any other button is
			// black.
			if (arm == 10) return button == 1 ? Color.white : button == 2 ? new Color(0.5f, 0.5f, 0.5f) : Color.black;
			// Gives the hue in sextants from 0 to 6. The +1 keeps the value positive before % 1,
			// because C# % keeps the sign. Example: arm 0 gives (-6/19 + 1.6) % 1 = 0.284, times 6
			// = 1.70, which is sextant 1. Arm 6 gives 3.6.
			float h = ((arm - 6) / 19f + 0.6f + 1f) % 1f * 6f;
			// Button 1 is light (saturation 0.4), button 2 full (0.8) and button 3 dark (value
			// 0.5, saturation 0.9).
			float s = button == 1 ? 0.4f : button == 2 ? 0.8f : 0.9f, v = button == 3 ? 0.5f : 1f;
			int i = (int)h;
			// This is HSV to RGB: i is the sextant, f the fraction within it, and p, q and t are
			// the low, falling and rising channels.
			float f = h - i, p = v * (1f - s), q = v * (1f - s * f), t = v * (1f - s * (1f - f));
			switch (i % 6) {
			case 0: return new Color(v, t, p);
			case 1: return new Color(q, v, p);
			case 2: return new Color(p, v, t);
			case 3: return new Color(p, q, v);
			case 4: return new Color(t, p, v);
			default: return new Color(v, p, q);
			}
		}

		public static void EditMenus(GameObject ui, Camera uiCamera) {
			// Picker and wheel pick their first colours before UserInteraction.Start switches their panels off.
			Engine.executionOrder[typeof(ColorPickerMain)] = -5;
			Engine.executionOrder[typeof(ColorSelectWheelMain)] = -5;
			// Menus in NGUI units: 2048 to the screen's height, centre at the screen's centre.
			GameObject menus = Make("Anchor_Menus", ui, Vector3.zero, LayerUI);
			// The orthographic camera spans 2 × orthographicSize world units vertically. Dividing
			// that by 2048 gives world units per menu unit, and dividing by ui's lossy y scale
			// turns it into a local scale. Example: size 1 and ui scale 1 give 1/1024.
			float unit = 2f * uiCamera.orthographicSize / 2048f / ui.transform.lossyScale.y;
			menus.transform.localScale = new Vector3(unit, unit, unit);

			// Colour picker
			GameObject picker = MenuPanel("Panel_ColorPicker", menus);
			picker.AddComponent<ColorPickerScrollView>().swipeClips = Clips("swipe_", 3);
			GameObject pickerContent = Draggable("Panel_DraggableColorPicker", picker);
			pickerContent.AddComponent<ColorPickerMain>();
			// All 20 arms are made at the content's origin. Each arm has its three buttons stacked
			// at y 200, 40 and -120.
			for (int a = 0; a < 20; a++) {
				GameObject arm = Make("ColorArm_" + a, pickerContent, new Vector3(0f, 0f, 0f), LayerUI);
				Sprite("Background", arm, Vector3.zero, new Vector3(287.5f, 560f, 1f), new Color(0.95f, 0.95f, 0.9f));
				for (int b = 1; b <= 3; b++) {
					GameObject button = Make("ColorPickerButton_" + b, arm, new Vector3(0f, 200f - 160f * (b - 1), -1f), LayerTapItem);
					button.AddComponent<ColorPicker>();
					Box(button, new Vector3(210f, 150f, 1f));
					Sprite("Background", button, Vector3.zero, new Vector3(200f, 140f, 1f), PaletteColor(a, b));
				}
				arm.AddComponent<ColorPickerArmPositioning>();
			}
			for (int s = 1; s <= 3; s++) Sprite("ColorShadow_" + s, pickerContent, new Vector3(0f, 0f, 1f), new Vector3(220f, 160f, 1f), new Color(0f, 0f, 0f, 0.3f));
			// The check sprites start at zero scale, so they show nothing until something sizes
			// them.
			Sprite("Check_Black", pickerContent, Vector3.zero, Vector3.zero, Color.black);
			Sprite("Check_White", pickerContent, Vector3.zero, Vector3.zero, Color.white);

			// Colour wheel: at the left edge, arms on pivots turning about its centre; folded up (90 degrees) when closed.
			GameObject wheel = Make("Panel_ColorWheel", menus, new Vector3(-1265f, 200f, -10f), LayerUI);
			wheel.AddComponent<UIPanel>();
			wheel.AddComponent<AudioSource>();
			ColorSelectWheelMain wheelMain = wheel.AddComponent<ColorSelectWheelMain>();
			wheelMain.palettebRotateClips = Clips("paletteb_rotate_", 3);
			wheelMain.openClip = Assets.Clip("paletteb_open");
			wheelMain.closeClip = Assets.Clip("paletteb_close");
			for (int a = 0; a < 20; a++) {
				GameObject pivot = Make("WheelPivot_" + a, wheel, Vector3.zero, LayerUI);
				pivot.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
				GameObject arm = Make("Button_WheelArm_" + a, pivot, Vector3.zero, LayerUI);
				// The arm runs along its pivot's x axis. Its collider is centred 260 out and spans
				// 90 to 430, which covers the buttons at 140, 250 and 360.
				Box(arm, new Vector3(340f, 100f, 1f)).center = new Vector3(260f, 0f, 0f);
				Sprite("Background", arm, new Vector3(260f, 0f, 0f), new Vector3(340f, 100f, 1f), new Color(0.95f, 0.95f, 0.9f));
				for (int b = 1; b <= 3; b++) {
					GameObject button = Make("WheelButton_" + b, arm, new Vector3(140f + 110f * (b - 1), 0f, 0f), LayerTapItem);
					button.AddComponent<ColorSelectWheelButton>();
					Box(button, new Vector3(100f, 90f, 1f));
					Sprite("Background", button, Vector3.zero, new Vector3(95f, 85f, 1f), PaletteColor(a, b));
				}
				arm.AddComponent<ColorSelectWheelArm>();
			}
			GameObject pivotButton = Make("WheelPivotButton", wheel, new Vector3(0f, 0f, -5f), LayerUI);
			Box(pivotButton, new Vector3(160f, 160f, 1f));
			pivotButton.AddComponent<TFButtonMessage>().functionName = "TappedOnColorSelectWheel";
			Sprite("Background_Pivot", pivotButton, Vector3.zero, new Vector3(150f, 150f, 1f), Color.white);

			// Stamps: 48 buttons in two rows; Stamp1 and Stamp2 print them onto the parts.
			GameObject stamps = MenuPanel("Panel_Stamps", menus);
			stamps.AddComponent<StampScrollView>().swipeClips = Clips("swipe_", 3);
			GameObject stampContent = Draggable("Panel_DraggableStamps", stamps);
			for (int n = 1; n <= 48; n++) {
				// Two stamps go in each column, 230 apart. Odd numbers take the top row (y 130)
				// and even numbers the bottom row (-110). Example: StampButton_3 is in column 1 at
				// x 130, top row.
				GameObject button = Make("StampButton_" + n, stampContent, new Vector3(-100f + 230f * ((n - 1) / 2), (n % 2 == 1) ? 130f : -110f, -1f), LayerDragItem);
				button.AddComponent<StampDrag>();
				Box(button, new Vector3(210f, 210f, 1f));
				Sprite("StampImage_" + n, button, Vector3.zero, new Vector3(190f, 190f, 1f), Color.white);
			}
			for (int n = 1; n <= 2; n++) {
				// The two dragged stamps sit at the scene root on layer 18, outside the menus.
				// Each has an empty mesh, a hidden renderer and a 0.05 collider.
				GameObject stamp = Make("Stamp" + n, null, Vector3.zero, 18);
				stamp.AddComponent<MeshFilter>().mesh = new Mesh();
				Material m = new Material(Shader.Find("Custom/DraggingStampShader"));
				m.SetColor("_Color", Color.white);
				MeshRenderer r = stamp.AddComponent<MeshRenderer>();
				r.sharedMaterial = m;
				r.enabled = false;
				stamp.AddComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.05f);
				stamp.AddComponent<StampPaint>();
			}

			// Face parts: an icon per prefab, named as it, in two rows.
			GameObject faces = MenuPanel("Panel_FaceStamps", menus);
			faces.AddComponent<FaceStampScrollView>().swipeClips = Clips("swipe_", 3);
			GameObject faceContent = Draggable("Panel_DraggableFaceStamps", faces);
			// k counts across all kinds, so the icons keep filling columns: 12 eyes, eyebrows and
			// mouths plus 11 noses make 47 icons. Example: Eyebrow_1 is k 12, column 6, x 1280,
			// top row.
			int k = 0;
			foreach (string kind in new[] { "Eye", "Eyebrow", "Mouth", "Nose" }) {
				for (int n = 1; n <= (kind == "Nose" ? 11 : 12); n++, k++) {
					GameObject icon = Make(kind + "_" + n, faceContent, new Vector3(-100f + 230f * (k / 2), (k % 2 == 0) ? 130f : -110f, -1f), LayerDragItem, "Menu" + kind);
					icon.AddComponent<FaceStampDrag>();
					Box(icon, new Vector3(210f, 210f, 1f));
					Sprite("Background", icon, Vector3.zero, new Vector3(190f, 190f, 1f), Color.white);
				}
			}

			MenuTabs();
		}

		/// The menu tabs on the zoomed-in button panels (face parts only on the head's), radio buttons per panel.
		static void MenuTabs() {
			// GameObject.Find sees only active objects. If a panel is missing, panel.transform
			// throws, so these panels must already exist and be active.
			foreach (string panelName in new[] { "Panel_ZoomedInHead", "Panel_ZoomedInChest" }) {
				GameObject panel = GameObject.Find(panelName);
				string[][] tabs = { new[] { "Button_Paint", "ButtonPaint", "TappedOnPaintMenu" }, new[] { "Button_Stamps", "ButtonStamps", "TappedOnStampMenu" }, new[] { "Button_Faceparts", "ButtonFaceparts", "TappedOnFaceStampMenu" } };
				// The head gets Paint, Stamps and Faceparts, and the chest only the first two.
				// Tabs are stacked at y 700, 530 and 360.
				for (int i = 0; i < (panelName == "Panel_ZoomedInHead" ? 3 : 2); i++) {
					GameObject tab = Make(tabs[i][0], panel, new Vector3(1200f, 700f - 170f * i, -2f), LayerUI, tabs[i][1]);
					Box(tab, new Vector3(150f, 150f, 1f));
					tab.AddComponent<TFButtonMessage>().functionName = tabs[i][2];
					UICheckbox box = tab.AddComponent<UICheckbox>();
					box.checkSprite = Sprite("Checkmark", tab, Vector3.zero, new Vector3(140f, 140f, 1f), Color.white).GetComponent<UISprite>();
					// Only the first tab starts checked. Sharing the panel as radio root ties the
					// tabs together.
					box.startsChecked = i == 0;
					box.radioButtonRoot = panel.transform;
					Sprite("Background", tab, new Vector3(0f, 0f, 1f), new Vector3(150f, 150f, 1f), Color.white);
				}
			}
		}

		static GameObject MenuPanel(string name, GameObject parent) {
			// At y -1650 with a height of 640, the panel spans -1970 to -1330. That is below the
			// screen's bottom edge at -1024, so it starts out of view.
			GameObject panel = Make(name, parent, new Vector3(0f, -1650f, 0f), LayerUI);
			panel.AddComponent<UIPanel>();
			Box(panel, new Vector3(2731f, 640f, 0f));
			return panel;
		}

		static GameObject Draggable(string name, GameObject parent) {
			GameObject content = Make(name, parent, Vector3.zero, LayerUI);
			// The clip range is the whole screen in menu units. A scale of (1,0,0) drags along x
			// only.
			content.AddComponent<UIPanel>().clipRange = new Vector4(0f, 0f, 2731f, 2048f);
			UIDraggablePanel drag = content.AddComponent<UIDraggablePanel>();
			drag.scale = new Vector3(1f, 0f, 0f);
			return content;
		}

		static GameObject Sprite(string name, GameObject parent, Vector3 position, Vector3 size, Color color) {
			// The sprite takes its parent's layer, and its size is set as its local scale.
			GameObject go = Make(name, parent, position, parent.layer);
			go.transform.localScale = size;
			go.AddComponent<UISprite>().color = color;
			return go;
		}

		static BoxCollider Box(GameObject go, Vector3 size) {
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.size = size;
			return box;
		}

		static AudioClip[] Clips(string prefix, int count) {
			AudioClip[] clips = new AudioClip[count];
			// Names run prefix1 to prefix<count>. Assets.Clip gives the same clip object for the
			// same name.
			for (int i = 0; i < count; i++) clips[i] = Assets.Clip(prefix + (i + 1));
			return clips;
		}
	}
}
