// The menu side of the game: IntroScene, MenuScene (showcase figures, GUI, For Parents), LoadingScene and the two empty scenes between menu and edit.
using UnityEngine;

namespace Player {
	public static partial class Scenes {
		public static void Intro() {
			GameObject cam = MenuCamera(new Vector3(0f, 0f, -10f));
			cam.AddComponent<IntroScene>();
			cam.AddComponent<MoviePlayer>();
			GameObject ui = MenuUI();
			UISprite fade = Make("FadePlane", ui, new Vector3(0f, 0f, -1f), LayerUI).AddComponent<UISprite>();
			fade.spriteName = "white";
			ui.AddComponent<CameraFade>().fadePlane = fade;
		}

		/// <summary>
		/// The camera's Animation gets two curveless clips; because AddMenuClip makes the first
		/// clip added the default, cameraStartSlideDown becomes camAnim.clip and cameraStartIdle is
		/// only reached by name.
		/// </summary>
		public static void Menu() {
			GameObject cam = MenuCamera(new Vector3(0f, 0.25f, -1.6f));
			Animation camAnim = cam.AddComponent<Animation>();
			camAnim.playAutomatically = false;
			AddMenuClip(camAnim, "cameraStartSlideDown", 2f, WrapMode.Once);
			AddMenuClip(camAnim, "cameraStartIdle", 10f, WrapMode.Loop);
			cam.AddComponent<StartCharacters>();
			Sounds(cam.AddComponent<Animation3D>());
			MenuScene menu = cam.AddComponent<MenuScene>();
			menu.buttonClip = Assets.Clip("ButtonPlay");
			menu.guiPanelAtlas = Engine.CreateAsset(() => new GameObject("GUI_StartMenu_Reference").AddComponent<UIAtlas>());

			// The camera sits at z -1.6 looking along +z, so this 8 by 5 quad at z 1 lies behind
			// the figures at z 0 and fills the view.
			GameObject bg = Make("background", null, new Vector3(0f, 0.25f, 1f));
			bg.transform.localScale = new Vector3(8f, 5f, 1f);
			Plane(bg, new Color(0.55f, 0.8f, 0.95f, 1f));
			AudioSource music = Make("Music").AddComponent<AudioSource>();
			music.clip = Assets.Clip("MenuMusic");
			// A child of the camera 0.4 ahead of it, so FadeIn's white plane covers the whole view
			// whatever the camera does.
			GameObject white = Make("WhitePlane", cam, new Vector3(0f, 0f, 0.4f));
			white.transform.localScale = new Vector3(2f, 2f, 1f);
			Plane(white, Color.white);
			white.AddComponent<FadeIn>();

			GameObject chars = Make("StartMenuCharacters");
			chars.AddComponent<LoadCharacter_StartMenu>();
			// Figure names hold "low", so their parts are named "<Part>_LOW"; x is (i - 2) * 0.35,
			// giving -0.35, 0 and 0.35 for i = 1, 2, 3.
			for (int i = 1; i <= 3; i++) {
				GameObject fig = Figure.Build("friends_rig_low_" + i, chars);
				fig.transform.localPosition = new Vector3((i - 2) * 0.35f, 0f, 0f);
				// The figure faces its own +z, so the half turn points it at the camera.
				fig.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
				fig.AddComponent<AnimControl>();
				fig.AddComponent<AnimateCharacterStartMenu>();
			}

			GameObject ui = MenuUI();
			GameObject anchor = Make("Anchor", ui, Vector3.zero, LayerUI);
			// MenuUI builds a single camera under its root, so this finds the UI camera "Camera".
			anchor.AddComponent<UIAnchor>().uiCamera = ui.GetComponentInChildren<Camera>();
			Animation gui = anchor.AddComponent<Animation>();
			gui.playAutomatically = false;
			AnimationClip guiClip = AddMenuClip(gui, "GUIStartMenuIn", 1.2f, WrapMode.Once);
			// The event fires at the clip's last moment (1.2 s) and goes to the components on the
			// anchor, the object holding the Animation.
			guiClip.AddEvent(new AnimationEvent { time = guiClip.length, functionName = "StartAnimComplete" });
			anchor.AddComponent<StartAnim>();

			GameObject play = MenuButton("PlayButton", anchor, new Vector3(0f, -190f, 0f), new Vector3(220f, 220f, 1f));
			play.AddComponent<UIButtonScale>();
			// All three messages go to the main camera, where MenuScene sits, one each for press,
			// release and click.
			MenuMessage(play, cam, "ButtonPlayPress", UIButtonMessage.Trigger.OnPress);
			MenuMessage(play, cam, "ButtonPlayOff", UIButtonMessage.Trigger.OnRelease);
			MenuMessage(play, cam, "ButtonPlay", UIButtonMessage.Trigger.OnClick);
			GameObject playBg = Make("PlayButtonBackground", play, Vector3.zero, LayerUI);
			UISprite playSprite = playBg.AddComponent<UISprite>();
			playSprite.atlas = menu.guiPanelAtlas;
			playSprite.spriteName = "PlayButton";
			Animation playAnim = playBg.AddComponent<Animation>();
			playAnim.playAutomatically = false;
			AddMenuClip(playAnim, "PlayButtonBounce", 1.5f, WrapMode.Loop);

			GameObject parents = MenuButton("ForParentsButton", anchor, new Vector3(-390f, 320f, 0f), new Vector3(200f, 70f, 1f));
			UIImageButton image = parents.AddComponent<UIImageButton>();
			image.target = Make("Background", parents, Vector3.zero, LayerUI).AddComponent<UISprite>();
			image.target.atlas = menu.guiPanelAtlas;
			image.normalSprite = image.target.spriteName = "ForParents";
			image.pressedSprite = "ForParentsPressed";
			parents.AddComponent<ForParentsButton>();
			MenuMessage(parents, cam, "ShowForParents", UIButtonMessage.Trigger.OnClick);
			MenuButton("AndroidSettingsButton", anchor, new Vector3(450f, -320f, 0f), new Vector3(80f, 80f, 1f)).AddComponent<UISprite>().spriteName = "Settings";

			// Parented on the UI root, not the anchor, so the anchor's GUIStartMenuIn clip does
			// not carry it; its click goes to the object holding LoadCharacter_StartMenu.
			GameObject hidden = MenuButton("HiddenButton", ui, new Vector3(470f, 340f, 0f), new Vector3(80f, 80f, 1f));
			MenuMessage(hidden, chars, "HiddenButtonClicked", UIButtonMessage.Trigger.OnClick);
		}

		public static void Loading() {
			MenuCamera(Vector3.zero);
			Make("LoadingScene").AddComponent<LoadingScene>();
		}

		public static void EmptySceneBeforeLoader() {
			MenuCamera(Vector3.zero);
			// global:: is needed because inside Scenes the bare name would resolve to this method,
			// not the component type.
			Make("EmptySceneBeforeLoader").AddComponent<global::EmptySceneBeforeLoader>();
		}

		public static void EmptySceneBeforeMenu() {
			MenuCamera(Vector3.zero);
			Make("EmptySceneBeforeMenu").AddComponent<global::EmptySceneBeforeMenu>();
		}

		/// The perspective main camera (everything but the UI layer) with the AudioSource the scripts play sounds on.
		static GameObject MenuCamera(Vector3 position) {
			GameObject go = Make("Main Camera", null, position, 0, "MainCamera");
			Camera cam = go.AddComponent<Camera>();
			cam.fieldOfView = 40f;
			// Only the UI layer is culled, so NGUI widgets appear through the UI camera alone.
			cam.cullingMask = ~(1 << LayerUI);
			go.AddComponent<AudioSource>();
			return go;
		}

		/// NGUI's root: a pixel-sized orthographic camera "Camera" on the UI layer with UICamera, away from the 3D world.
		static GameObject MenuUI() {
			// The root sits 100 units above the 3D scene, so the UI camera's view does not take in
			// the world objects.
			GameObject root = Make("UI Root", null, new Vector3(0f, 100f, 0f), LayerUI);
			GameObject go = Make("Camera", root, new Vector3(0f, 0f, -100f), LayerUI);
			Camera cam = go.AddComponent<Camera>();
			cam.orthographic = true;
			// Half the screen height makes one unit one pixel: on a 768 pixel screen the size is
			// 384, so y runs from -384 to 384 and the button offsets here are in pixels.
			cam.orthographicSize = Screen.height / 2f;
			cam.cullingMask = 1 << LayerUI;
			cam.depth = 1f;
			// Depth 1 with a depth-only clear draws the UI over the main camera's picture.
			cam.clearFlags = CameraClearFlags.Depth;
			go.AddComponent<UICamera>();
			return root;
		}

		/// <summary>
		/// Only a collider for the UI camera's hits; any sprite or message is added by the caller.
		/// </summary>
		static GameObject MenuButton(string name, GameObject parent, Vector3 position, Vector3 size) {
			GameObject go = Make(name, parent, position, LayerUI);
			go.AddComponent<BoxCollider>().size = size;
			return go;
		}

		static void MenuMessage(GameObject button, GameObject target, string function, UIButtonMessage.Trigger trigger) {
			UIButtonMessage m = button.AddComponent<UIButtonMessage>();
			m.target = target;
			m.functionName = function;
			m.trigger = trigger;
		}

		static AnimationClip AddMenuClip(Animation anim, string name, float length, WrapMode mode) {
			AnimationClip clip = new AnimationClip { name = name, length = length, wrapMode = mode };
			anim.AddClip(clip, name);
			// Only the first clip added to an Animation becomes its default; later calls leave
			// anim.clip alone.
			if (anim.clip == null) anim.clip = clip;
			return clip;
		}

		static void Plane(GameObject go, Color color) {
			// A quad tinted through a Transparent/Diffuse material named after the object.
			go.AddComponent<MeshFilter>().mesh = Assets.Quad();
			go.AddComponent<MeshRenderer>().material = Mat(go.name, "Transparent/Diffuse", color);
		}
	}
}
