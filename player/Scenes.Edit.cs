// The edit scene (EditCharacter) as the Unity scene held it: the figure in its box, cameras, input, edit buttons and panels (the four edit menus come from EditMenus).
using System.Reflection;
using UnityEngine;

namespace Player {
	public static partial class Scenes {
		/// <summary>
		/// Each name is added to the box as "Box_" + name. The names match the figure's Intro_ and
		/// Ending_ clips, so the box and the figure play under the same name.
		/// </summary>
		static readonly string[] boxClips = { "Intro_BowHandLap", "Intro_BowHandSide", "Intro_Namaste", "Intro_StretchArms", "Intro_StretchBody", "Intro_StretchLegs", "Intro_WaveFinger", "Intro_WaveHand",
			"Ending_DoubleHandWave", "Ending_GrumpyHand", "Ending_Hand", "Ending_HandWave", "Ending_SadWave", "Ending_Salute" };
		/// <summary>
		/// Tap layer per Figure.Parts index. Both legs share 29, and all of these are apart from
		/// the part layers 8-13.
		/// </summary>
		static readonly int[] tapLayers = { 25, 26, 27, 28, 29, 29 };

		public static void EditCharacter() {
			Engine.executionOrder[typeof(AnimateBox)] = -10; // its box materials before ChangeBackgroundPattern.Start colours them
			Engine.executionOrder[typeof(LoadCharacter)] = 10; // after UserInteraction.Start had the _Current RenderTextures made

			Make("GameState").AddComponent<Game>();
			AudioSource music = Make("Music").AddComponent<AudioSource>();
			music.clip = Assets.Clip("Music_Edit");
			Make("PitchEffectAudioSource").AddComponent<AudioSource>();
			Make("FingerGestures").AddComponent<FingerGestures>();

			// The main camera takes the gestures (InputManager) and spins the figure (RotationManager3D).
			GameObject cam = Make("Main Camera", null, new Vector3(0f, 0.3f, -0.76f), 0, "MainCamera");
			Camera main = cam.AddComponent<Camera>();
			main.fieldOfView = 50f;
			main.nearClipPlane = 0.05f;
			// The UI camera's mask in EditUI is the exact complement of this one, so every layer
			// is drawn by only one of the two cameras.
			main.cullingMask = ~((1 << LayerUI) | (1 << LayerDragItem) | (1 << LayerTapItem));
			cam.AddComponent<AudioSource>();
			cam.AddComponent<InputManager>();
			Sounds(cam.AddComponent<RotationManager3D>());
			// A child of the main camera with the same field of view and mask, so a shot frames
			// what the player sees. It is disabled, so it draws no frame on its own.
			GameObject shot = Make("ScreenShotCamera", cam);
			Camera shotCam = shot.AddComponent<Camera>();
			shotCam.fieldOfView = 50f;
			shotCam.clearFlags = CameraClearFlags.SolidColor;
			shotCam.backgroundColor = new Color(0.6f, 0.8f, 0.95f, 1f);
			shotCam.cullingMask = main.cullingMask;
			shotCam.enabled = false;
			shot.AddComponent<ScreenShotCamera>();
			// At z 0.1 it sits past the 0.05 near plane, so the camera does not clip it.
			GameObject white = Make("WhitePlane", cam, new Vector3(0f, 0f, 0.1f));
			white.AddComponent<MeshFilter>().sharedMesh = Assets.Quad();
			white.AddComponent<MeshRenderer>().sharedMaterial = Mat("WhitePlane", "Transparent/Diffuse", Color.white);
			white.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
			white.AddComponent<FadeIn>();

			// The box: its clips slide it in and out with the figure's intro and ending; the dish turns with the figure.
			GameObject rootBox = Make("root_box");
			Animation boxAnimation = rootBox.AddComponent<Animation>();
			foreach (string n in boxClips) boxAnimation.AddClip(Assets.AnimClip("Box_" + n), "Box_" + n);
			rootBox.AddComponent<AnimateBox>();
			GameObject box = Make("box", rootBox, new Vector3(0f, 0.25f, 0.1f));
			box.transform.localScale = new Vector3(0.7f, 0.6f, 0.4f);
			box.AddComponent<MeshFilter>().sharedMesh = Assets.BoxMesh(Vector3.zero, Vector3.one);
			box.AddComponent<MeshRenderer>().sharedMaterials = new[] { Mat("boxOutsideColour", "Custom/BoxOutsideShader", Color.white), Mat("boxOutsideWhite", "Custom/BoxOutsideWhiteShader", Color.white),
				Mat("doorLogo", "Custom/DoorLogoShader", Color.white), Mat("boxInside", "Custom/BoxShader", Color.white) };
			GameObject background = Make("background", rootBox, new Vector3(0f, 0.25f, 0.3f));
			background.AddComponent<MeshFilter>().sharedMesh = Assets.Quad();
			background.AddComponent<MeshRenderer>().sharedMaterial = Mat("background", "Unlit/Texture", Color.white);
			GameObject dish = Make("cylinder", rootBox, Vector3.zero);
			dish.transform.localScale = new Vector3(0.3f, 0.01f, 0.3f);
			dish.AddComponent<MeshFilter>().sharedMesh = Assets.BoxMesh(Vector3.zero, Vector3.one);
			dish.AddComponent<MeshRenderer>().sharedMaterial = Mat("dish", "Custom/DishShader", Color.white);
			dish.AddComponent<RotateDish>();

			// The figure: its part meshes (tag BodyPart, their own colliders for paint and the poses) and the tap colliders around them (tag BodyColliders).
			GameObject turn = Make("CharacterRoot");
			turn.transform.localRotation = Quaternion.Euler(0f, 180f, 0f); // the figure faces its own +z; Character's identity pose faces the camera
			GameObject character = Make("Character", turn);
			// "friends_rig" holds no "low", so the parts get bare names such as "Head", which the
			// FindChild path below expects.
			Figure.Build("friends_rig", character);
			GameObject[] parts = new GameObject[Figure.Parts.Length];
			for (int i = 0; i < parts.Length; i++) {
				// The path is Character/friends_rig/GEO/LOW/<Part>. If it misses, FindChild
				// returns null and .gameObject throws.
				parts[i] = character.transform.FindChild("friends_rig/GEO/LOW/" + Figure.Parts[i]).gameObject;
				// These are world-space bounds, and only the centre is brought into Character
				// space. The size is reused as it is, because a 180 degree turn about y keeps an
				// axis-aligned box the same size.
				Bounds b = parts[i].renderer.bounds;
				GameObject tap = Make(Figure.Parts[i] + "Collider", character, character.transform.InverseTransformPoint(b.center), tapLayers[i], "BodyColliders");
				// Adds 0.01 on each axis, so a 0.17 x 0.15 x 0.12 head box gives 0.18 x 0.16 x
				// 0.13.
				tap.AddComponent<BoxCollider>().size = b.size + new Vector3(0.01f, 0.01f, 0.01f);
				tap.AddComponent<LinePaint>().color = Color.white;
			}
			character.AddComponent<AnimControl>();
			Sounds(character.AddComponent<CharacterAnimation>());
			Sounds(character.AddComponent<Animation3D>());
			// Fields take the parts by Figure.Parts index. LegL and LegR go to leftFoot and
			// rightFoot.
			SetupCharacterTextures textures = character.AddComponent<SetupCharacterTextures>();
			textures.head = parts[0];
			textures.body = parts[1];
			textures.leftArm = parts[2];
			textures.rightArm = parts[3];
			textures.leftFoot = parts[4];
			textures.rightFoot = parts[5];
			character.AddComponent<SaveCharacter>();
			character.AddComponent<LoadCharacter>();
			character.AddComponent<FaceStamps>();

			EditUI();
		}

		/// The NGUI root "UI" (UserInteraction, pattern, clear) with its orthographic camera "Camera", the edit buttons, the zoom panels, the backdrop and the photo frame.
		static void EditUI() {
			// UI sits 20 up at 1/1024 scale, so its child coordinates are in 1024ths of a world
			// unit. The camera at local z -2048 is two units back.
			GameObject ui = Make("UI", null, new Vector3(0f, 20f, 0f), LayerUI);
			ui.transform.localScale = Vector3.one / 1024f;
			GameObject camObj = Make("Camera", ui, new Vector3(0f, 0f, -2048f), LayerUI);
			Camera uiCamera = camObj.AddComponent<Camera>();
			uiCamera.orthographic = true;
			// Size 1 shows 2 world units high, which is 2048 local units, so on screen y runs from
			// -1024 to 1024.
			uiCamera.orthographicSize = 1f;
			uiCamera.nearClipPlane = 0.1f;
			// Near 0.1 and far 10, seen from two units back, leaves local z from about -1945 to
			// 8192 visible. That covers the fade plane at -400, the photo at -500 and the backdrop
			// at 10.
			uiCamera.farClipPlane = 10f;
			uiCamera.depth = 1f;
			// Clears only depth and draws after the main camera (depth 1), so the 3D view stays
			// under the UI.
			uiCamera.clearFlags = CameraClearFlags.Depth;
			uiCamera.cullingMask = (1 << LayerUI) | (1 << LayerDragItem) | (1 << LayerTapItem);
			camObj.AddComponent<UICamera>();

			UserInteraction interaction = ui.AddComponent<UserInteraction>();
			Sounds(interaction);
			interaction.guiPanelAtlas = RefAtlas("GUI_Panel_Ref", "Textures/GUI/GUI_Panel_Small");
			interaction.guiPanelNoAlphaAtlas = RefAtlas("GUI_Panel_NoAlpha_Ref", "Textures/GUI/EmptyAtlas");
			interaction.stampsAtlas1 = RefAtlas("StampAtlas1_Ref", "Textures/GUI/EmptyAtlas");
			interaction.stampsAtlas2 = RefAtlas("StampAtlas2_Ref", "Textures/GUI/EmptyAtlas");
			interaction.facePartsAtlas = RefAtlas("FacePartsAtlas_Ref", "Textures/GUI/EmptyAtlas");
			ui.AddComponent<AudioSource>().clip = Assets.Clip("PatternSwitch");
			ui.AddComponent<ChangeBackgroundPattern>();
			ui.AddComponent<ClearCharacter>();

			// Full body view: Home and Clear in the top corners (their sprites fade), Photo and Pattern on the bottom panel (it slides).
			GameObject edit = Make("Panel_EditCharacter", ui, Vector3.zero, LayerUI);
			edit.AddComponent<UIPanel>();
			Anchored(Button("Button_Home", edit, Vector3.zero, "BackToStartMenu"), UIAnchor.Side.TopLeft, new Vector2(0.1f, -0.12f));
			Anchored(Button("Button_Clear", edit, Vector3.zero, "ClearCharacter"), UIAnchor.Side.TopRight, new Vector2(-0.1f, -0.12f));
			GameObject bottom = Make("Panel_Bottom", edit, new Vector3(0f, -30f, 0f), LayerUI);
			Button("Button_Pattern", bottom, new Vector3(-1100f, -850f, 0f), "SwitchBackgroundPattern");
			Button("Button_Photo", bottom, new Vector3(1100f, -850f, 0f), "ButtonPhoto").AddComponent<PhotoButton>();

			GameObject back = Button("Button_Back", ui, new Vector3(-1150f, 860f, 0f), "BackToEditCharacter");
			back.AddComponent<UIPanel>();
			foreach (string name in new[] { "Panel_ZoomedInHead", "Panel_ZoomedInChest", "Panel_ZoomedInArm", "Panel_ZoomedInLegs" }) Make(name, ui, new Vector3(0f, -1020f, 0f), LayerUI).AddComponent<UIPanel>();
			// At y -1830, its 560-high collider spans -2110 to -1550, below the screen edge at
			// -1024.
			GameObject backdrop = Make("Sprite (PanelBackdrop)", ui, new Vector3(0f, -1830f, 10f), LayerUI);
			backdrop.AddComponent<UISprite>().spriteName = "PanelBackdrop";
			backdrop.AddComponent<BoxCollider>().size = new Vector3(2800f, 560f, 1f);

			// The photo: slides in on its frame after the flash; a tap on it returns to the game.
			GameObject fade = Make("FadePlane", ui, new Vector3(0f, 0f, -400f), LayerUI);
			// 2800 x 2100 covers the 2048-high view and any width up to 2800, which is about a
			// 1.37 aspect.
			fade.transform.localScale = new Vector3(2800f, 2100f, 1f);
			fade.AddComponent<MeshFilter>().sharedMesh = Assets.Quad();
			// Starts fully transparent. PhotoFrame is given 0.6 as the alpha to fade to.
			fade.AddComponent<MeshRenderer>().sharedMaterial = Mat("FadePlane", "Transparent/Diffuse", new Color(1f, 1f, 1f, 0f));
			GameObject photo = Make("Photo", ui, new Vector3(0f, -1000f, -500f), LayerUI);
			// The collider is 50 wider and 40 taller on each side than the 1400 x 1050 plane.
			photo.AddComponent<BoxCollider>().size = new Vector3(1500f, 1130f, 1f);
			photo.AddComponent<TFButtonMessage>().functionName = "ButtonPhotoDone";
			GameObject plane = Make("PhotoPlane", photo, Vector3.zero, LayerUI);
			plane.transform.localScale = new Vector3(1400f, 1050f, 1f);
			plane.AddComponent<MeshFilter>().sharedMesh = Assets.Quad();
			plane.AddComponent<MeshRenderer>().sharedMaterial = Mat("PhotoPlane", "Unlit/Texture", Color.white);
			PhotoFrame frame = photo.AddComponent<PhotoFrame>();
			frame.photoPlane = plane;
			frame.fadePlane = fade;
			frame.targetFadeAlpha = 0.6f;
			// The photo starts at moveIn's from, so the slide begins without a jump. moveOut ends
			// at y 1200, above the top edge at 1024.
			frame.moveIn = Tween(photo, new Vector3(0f, -1000f, -500f), new Vector3(0f, 0f, -500f));
			frame.moveOut = Tween(photo, new Vector3(0f, 0f, -500f), new Vector3(0f, 1200f, -500f));

			EditMenus(ui, uiCamera);
		}

		/// A UI button on the UI layer that InputManager taps: its TFButtonMessage sends functionName to "UI".
		static GameObject Button(string name, GameObject parent, Vector3 localPosition, string functionName) {
			GameObject go = Make(name, parent, localPosition, LayerUI, "UIButton");
			// 220 x 220 local units is about 0.21 of a world unit at the UI's scale.
			go.AddComponent<BoxCollider>().size = new Vector3(220f, 220f, 1f);
			go.AddComponent<TFButtonMessage>().functionName = functionName;
			UISprite sprite = Make("Background", go, Vector3.zero, LayerUI).AddComponent<UISprite>();
			sprite.spriteName = name;
			UIImageButton image = go.AddComponent<UIImageButton>();
			image.target = sprite;
			image.normalSprite = name;
			// The atlas must hold both "<name>" and "<name>_Pressed".
			image.pressedSprite = name + "_Pressed";
			return go;
		}

		static void Anchored(GameObject button, UIAnchor.Side side, Vector2 offset) {
			GameObject anchor = Make("Anchor_" + button.name, button.transform.parent.gameObject, Vector3.zero, LayerUI);
			// Passing false keeps the button's local zero, so the button sits on the anchor's
			// origin.
			button.transform.SetParent(anchor.transform, false);
			UIAnchor a = anchor.AddComponent<UIAnchor>();
			a.side = side;
			a.relativeOffset = offset;
			anchor.AddComponent<AnchorAddon>();
		}

		static TweenPosition Tween(GameObject go, Vector3 from, Vector3 to) {
			TweenPosition t = go.AddComponent<TweenPosition>();
			t.from = from;
			t.to = to;
			t.duration = 0.5f;
			// Disabled, so the tween does not run on its own. It takes 0.5 each time it runs.
			t.enabled = false;
			return t;
		}

		/// A reference atlas (a prefab in the project) handing on to the atlas at path.
		static UIAtlas RefAtlas(string name, string path) {
			return Engine.CreateAsset(() => {
				UIAtlas atlas = new GameObject(name).AddComponent<UIAtlas>();
				// Resources.Load returns null when nothing is at path, which leaves replacement
				// null.
				atlas.replacement = Resources.Load(path, typeof(UIAtlas)) as UIAtlas;
				return atlas;
			});
		}

		static Material Mat(string name, string shader, Color color) {
			// Shader.Find returns null when the shader is not in the build.
			Material m = new Material(Shader.Find(shader)) { name = name };
			m.color = color;
			return m;
		}

		/// Fills every AudioClip field and array of a component with silent clips named after the field.
		static void Sounds(Component c) {
			// Only public instance fields are filled. An AudioClip[] named poseChestReactionClip
			// gets "poseChestReactionClip_1" and "poseChestReactionClip_2"; properties and fields
			// of other types are left alone.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.FieldType == typeof(AudioClip)) f.SetValue(c, Assets.Clip(f.Name));
				else if (f.FieldType == typeof(AudioClip[])) f.SetValue(c, new[] { Assets.Clip(f.Name + "_1"), Assets.Clip(f.Name + "_2") });
			}
		}
	}
}
