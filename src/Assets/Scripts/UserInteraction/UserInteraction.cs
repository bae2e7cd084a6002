/*
 * Runs the in-game character editor. Taps on body colliders zoom the camera to a body part.
 * SwitchState keeps the static Game.gameState and Game.menuState in step with which tool panels
 * are active, loaded and slid into view. Awake caches scene objects, parks every panel off screen
 * and builds the lookup tables, and Start relies on those caches to enter the full-body state and
 * create the stamp undo buffers. Panel motion is a set of delayed coroutines that start HOTween
 * tweens, with input disabled first and re-enabled by a closing coroutine. Atlas replacements are
 * swapped between real atlases and an empty atlas so that only the textures the current menu needs
 * stay loaded, and all of it is released before the start menu scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Must sit on a GameObject that also carries ClearCharacter and ChangeBackgroundPattern, since the
/// clear and pattern buttons look those components up on this same object with GetComponent.
/// </summary>
public class UserInteraction: MonoBehaviour {
    
    /// <summary>
    /// Face-part limits per device class. GetDeviceSpecificMaxEyes doubles them, so a low-memory
    /// device allows 2 eyes or eyebrows and 1 nose or mouth, and other devices allow 4 and 2.
    /// </summary>
    const int maxFacesLow = 1;
    const int maxFacesMedium = 2;
    const int maxFacesHigh = 5;
	
	CharacterAnimation characterAnimation;
	Camera mainCamera;
	
	public AudioClip palettebOpenClip;
	public AudioClip palettebCloseClip;
	public AudioClip toolsBGInClip;
	public AudioClip toolsBGOutClip;
	public AudioClip toolsButtonsInClip;
	public AudioClip toolsButtonsOutClip;
	public AudioClip toolsPapersInClip;
	public AudioClip toolsPapersOutClip;
	public AudioClip facepartTakeClip;
	public AudioClip facepartTake2Clip;
	public AudioClip charTapClip;
	public AudioClip facepartAwayClip;
	public AudioClip stampTakeClip;
	public AudioClip stickerJump;
	public AudioClip buttonUpClip;
	public AudioClip menuButtonClip;
	public AudioClip colorPickerButtonClip;
	public AudioClip cameraClip;
	
	/// <summary>
	/// Subtracted from palette colours before they reach LinePaint and currentPaletteBColor.
	/// Subtracting a negative value brightens each channel, so a red of 0.50 becomes 0.53, while
	/// alpha stays as picked because its component is zero.
	/// </summary>
	public Color colorModifier = new Color(-0.03f, -0.03f, -0.03f, 0f);
	
	GameObject panelEditCharacter;
	GameObject panelZoomedInHead;
	GameObject panelZoomedInArm;
	GameObject panelZoomedInLegs;
	GameObject panelZoomedInChest;
	GameObject panelColorWheel;
	GameObject panelStamps;
	GameObject panelColorPicker;
	public GameObject panelFaceStamps;
	GameObject panelBackDrop;
	GameObject buttonColorWheel;
	GameObject panelPhoto;
	GameObject panelEditCharBottom;
	
	Material facePartsMenuMaterial;
	
	UIAtlas emptyAtlas;
	
	Vector3 cameraCloseHeadPos;
	Vector3 cameraCloseChestPos;
	
	UIImageButton buttonPhoto;
	UIImageButton buttonClean;
	UIImageButton buttonPattern;
	UIImageButton buttonHome;
	UIPanel buttonBack;
	
	/// <summary>
	/// Scratch result shared by CheckMaxFaceparts(string) and CheckSpecificFacepart. It is reset to
	/// false at the start of each check and set to true only when the limit is reached.
	/// </summary>
	bool facepartCheckReturnValue = false;
	
	/// <summary>
	/// Local Y targets for the sliding panels: the IN values are on screen and the OUT values are
	/// below it. Awake parks every zoom, menu and backdrop panel at its OUT value, and the tween
	/// coroutines only ever move them between these two numbers.
	/// </summary>
	int MENUPANEL_Y_POSITION_IN = -790;
	int MENUPANEL_Y_POSITION_OUT = -1650;
	int BUTTONPANEL_Y_POSITION_IN = -790;
	int BUTTONPANEL_Y_POSITION_OUT = -1020;
	int BACKDROP_Y_POSITION_IN = -1034;
	int BACKDROP_Y_POSITION_OUT = -1830;
	
	/// <summary>
	/// Two collider sets with different jobs. bodyColliders (tag BodyColliders) pick which part to
	/// zoom to and are all enabled in the full-body view. bodyPoseColliders (tag BodyPart) are
	/// enabled only for the zoomed part, through EnablePoseCollider.
	/// </summary>
	Collider[] bodyColliders;
	Collider[] bodyPoseColliders;
	
	/// <summary>
	/// Last body collider tapped. It is null in the full-body view so that the next tap on any part
	/// zooms, and a repeat tap on the same part goes to its LinePaint while the Paint menu is open.
	/// </summary>
	GameObject selectedBodyPart = null;
	
	/// <summary>
	/// The state and menu in effect before the last switch. TweenToEditCharacterState slides out
	/// the panels named by these values, because by the time it runs Game.gameState and
	/// Game.menuState already read EditCharacter and None.
	/// </summary>
	GameState previousState;
    MenuState previousMenu;
	
	/// <summary>
	/// On-screen X of the colour wheel panel, captured before any tween. ShowColorWheel returns the
	/// panel to it and HideColorWheel parks it 200 units to the left.
	/// </summary>
	float colorWheelOrgPosX;
	
	InputManager inputManager;
	SaveCharacter saveCharacter;
	
	/// <summary>
	/// Mirrors a PlayerPrefs counter. ShowColorWheel opens the wheel automatically while the stored
	/// value is from -1 to 2, so with the default of 0 it opens on three visits (stored values 0, 1
	/// and 2 become 1, 2 and 3) and never after.
	/// </summary>
	int stampMenuVisitCount;
	
	//atlases unload/release
	public UIAtlas guiPanelAtlas;
    /// <summary>
    /// Reference atlases whose replacement field is swapped at runtime. Widgets bound to them draw
    /// from whatever atlas is in replacement, and emptyAtlas is the value that means nothing is
    /// loaded.
    /// </summary>
    public UIAtlas guiPanelNoAlphaAtlas;
    public UIAtlas stampsAtlas1;
    public UIAtlas stampsAtlas2;
    public UIAtlas facePartsAtlas;
	
	/// <summary>
	/// Resources paths chosen by PrepareToLoadGUIAtlases. Their third '/' segment is compared with
	/// the name of the loaded atlas, which lets the Load methods skip a reload when the right atlas
	/// is already in place.
	/// </summary>
	string guiPanelAtlasName;
	string guiPanelNoAlphaAtlasName;
	string stampsAtlasName1;
	string stampsAtlasName2;
	string facePartsAtlasName;
	string facePartsMenuTextureName;
	
	AudioSource musicSource;
	
	GameObject photoObj;
	
	/// <summary>
	/// Maps each game state to its button panel. Body, both arms and legs all share the chest
	/// panel, so moving between them leaves the same panel on screen, and only transitions into or
	/// out of the head swap panels.
	/// </summary>
	Dictionary<GameState, GameObject> zoomPanelsDictionary;
    /// <summary>
    /// Camera targets for ZoomStart, keyed by the state being entered. Only the legs view rotates
    /// the camera, by 9.6 about X; every other state resets the rotation to zero.
    /// </summary>
    Dictionary<GameState, Vector3> cameraZoomPosDictionary;
    Dictionary<GameState, Vector3> cameraZoomRotDictionary;

    Dictionary<MenuState, GameObject> menuPanelsDictionary;
    /// <summary>
    /// For each menu, its tab checkboxes gathered by tag in Awake. SetCheckbox ticks all of them
    /// whenever the menu changes.
    /// </summary>
    Dictionary<MenuState, UICheckbox[]> checkboxesDictionary;

    /// <summary>
    /// Two-way links between colour picker buttons and colour wheel buttons, filled in Awake with
    /// 20 arms times 3 buttons, so 60 pairs in each direction. They are public so other components
    /// can find a button's counterpart on the other control.
    /// </summary>
    public Dictionary<GameObject, GameObject> pickerToWheelDictionary;
    public Dictionary<GameObject, GameObject> wheelToPickerDictionary;

    /// <summary>
    /// Part name handed to SaveCharacter.Save when leaving a zoomed state. EditCharacter has no
    /// entry, which is why SwitchToGameState only looks it up when the current state is not
    /// EditCharacter.
    /// </summary>
    Dictionary<GameState, string> stateBodyPartsDictionary;
	
	/// <summary>
	/// Which of the two StampPaint objects receives the next stamp. It starts as Stamp2 and flips
	/// by GameObject name in SwitchCurrentStamp.
	/// </summary>
	public StampPaint currentStamp = null;
    StampPaint stamp1 = null;
    StampPaint stamp2 = null;

	public Color currentPaletteBColor = Color.white;
	
    /// <summary>
    /// Single-level undo buffers for stamping, created in Start at the size of the head texture
    /// (large) and the left leg texture (small). Save and Restore pick between them by comparing
    /// the width of the part's texture with the large buffer.
    /// </summary>
    RenderTexture previousStampTexture = null;
    RenderTexture previousStampTextureSmall = null;
	
	/// <summary>
	/// Every panel DisableMenusForState is allowed to hide. It is built in Start, so SwitchState
	/// must not run before Start has filled it.
	/// </summary>
	List<GameObject> itemsToDeactivate;
	
	/// <summary>
	/// Per zoomed state, a table of floats keyed by a string. EditCharacter has no entry, so
	/// callers must index with one of the five zoomed states.
	/// </summary>
	public Dictionary<GameState, Dictionary<string, float>> previousScaleForGameStateAndStamp = new Dictionary<GameState, Dictionary<string, float>>(){
	    {GameState.ZoomedInHead, new Dictionary<string, float>()},
	    {GameState.ZoomedInBody, new Dictionary<string, float>()},
	    {GameState.ZoomedInLeftArm, new Dictionary<string, float>()},
	    {GameState.ZoomedInRightArm, new Dictionary<string, float>()},
	    {GameState.ZoomedInLegs, new Dictionary<string, float>()}
	};
	/// <summary>
	/// Same layout as the scale table, holding one rotation value per string key for each zoomed
	/// state.
	/// </summary>
	public Dictionary<GameState, Dictionary<string, float>> previousRotationForGameStateAndStamp = new Dictionary<GameState, Dictionary<string, float>>(){
	    {GameState.ZoomedInHead, new Dictionary<string, float>()},
	    {GameState.ZoomedInBody, new Dictionary<string, float>()},
	    {GameState.ZoomedInLeftArm, new Dictionary<string, float>()},
	    {GameState.ZoomedInRightArm, new Dictionary<string, float>()},
	    {GameState.ZoomedInLegs, new Dictionary<string, float>()}
	};

	/// <summary>
	/// Caches scene objects and parks the panels. Every GameObject.Find here must succeed, because
	/// each result is dereferenced at once.
	/// </summary>
	void Awake(){
	    MenuScene.activeScene = "InGame";

        facePartsMenuMaterial = Resources.Load("Materials/FacePartSheets") as Material;

        emptyAtlas = Resources.Load("Textures/GUI/EmptyAtlas", typeof(UIAtlas)) as UIAtlas;
        // PrepareToLoadGUIAtlases has to run first, because LoadGUIAtlas reads guiPanelAtlasName
        // to decide what to load.
        PrepareToLoadGUIAtlases();
        LoadGUIAtlas(true);

        musicSource = GameObject.Find("Music").audio;
        // The music_enabled preference defaults to 1, so music plays unless some other value has
        // been stored.
        musicSource.volume = (PlayerPrefs.GetInt("music_enabled", 1) == 1) ? 1.1f : 0f;
        if (musicSource.volume > 0f) {
            musicSource.Play();
        }
        
        characterAnimation = GameObject.Find("Character").GetComponent<CharacterAnimation>();
        
        mainCamera = Camera.main;
        
        stamp1 = GameObject.Find("Stamp1").GetComponent<StampPaint>();
        stamp2 = GameObject.Find("Stamp2").GetComponent<StampPaint>();
        // Stamp2 starts as current, so the first SwitchCurrentStamp makes Stamp1 current.
        currentStamp = stamp2;

        photoObj = GameObject.Find("Photo").gameObject;

        // The colliders are collected once here. FindGameObjectsWithTag returns only active
        // objects, so a part that is inactive at this point never joins either array.
        GameObject[] tempBodyColliders = GameObject.FindGameObjectsWithTag("BodyColliders");
        bodyColliders = new Collider[tempBodyColliders.Length];

        for (int i = 0; i < tempBodyColliders.Length; i++)
        {
            bodyColliders[i] = tempBodyColliders[i].collider;
        }

        GameObject[] tempBodyPoseColliders = GameObject.FindGameObjectsWithTag("BodyPart");
        bodyPoseColliders = new Collider[tempBodyPoseColliders.Length];

        for (int j = 0; j < tempBodyPoseColliders.Length; j++)
        {
            bodyPoseColliders[j] = tempBodyPoseColliders[j].collider;
        }

        selectedBodyPart = null;

        inputManager = mainCamera.GetComponent<InputManager>();
        saveCharacter = GameObject.Find("Character").GetComponent<SaveCharacter>();

        buttonColorWheel = GameObject.Find("WheelPivotButton");
        
        buttonPhoto = GameObject.Find("Button_Photo").GetComponent<UIImageButton>();
        buttonClean = GameObject.Find("Button_Clear").GetComponent<UIImageButton>();
        buttonPattern = GameObject.Find("Button_Pattern").GetComponent<UIImageButton>();
        buttonHome = GameObject.Find("Button_Home").GetComponent<UIImageButton>();
        buttonBack = GameObject.Find("Button_Back").GetComponent<UIPanel>();
        // The back button starts invisible and untappable. TweenButtonBack fades it in, and
        // TweenFromEditCharacterStateComplete turns its collider on.
        buttonBack.alpha = 0f;
        buttonBack.collider.enabled = false;

        panelBackDrop = GameObject.Find("Sprite (PanelBackdrop)");
        panelBackDrop.transform.localPosition = new Vector3(
            panelBackDrop.transform.localPosition.x,
            BACKDROP_Y_POSITION_OUT,
            panelBackDrop.transform.localPosition.z
        );
        
        panelEditCharacter = GameObject.Find("Panel_EditCharacter");
        
        panelZoomedInHead = GameObject.Find("Panel_ZoomedInHead");
        panelZoomedInHead.transform.localPosition = new Vector3(
            panelZoomedInHead.transform.localPosition.x,
            BUTTONPANEL_Y_POSITION_OUT,
            panelZoomedInHead.transform.localPosition.z
        );
        
        panelZoomedInArm = GameObject.Find("Panel_ZoomedInArm");
        panelZoomedInArm.transform.localPosition = new Vector3(
            panelZoomedInArm.transform.localPosition.x,
            BUTTONPANEL_Y_POSITION_OUT,
            panelZoomedInArm.transform.localPosition.z
        );
        
        panelZoomedInLegs = GameObject.Find("Panel_ZoomedInLegs");
        panelZoomedInLegs.transform.localPosition = new Vector3(
            panelZoomedInLegs.transform.localPosition.x,
            BUTTONPANEL_Y_POSITION_OUT,
            panelZoomedInLegs.transform.localPosition.z
        );
        
        panelZoomedInChest = GameObject.Find("Panel_ZoomedInChest");
        panelZoomedInChest.transform.localPosition = new Vector3(
            panelZoomedInChest.transform.localPosition.x,
            BUTTONPANEL_Y_POSITION_OUT,
            panelZoomedInChest.transform.localPosition.z
        );
        
        panelColorWheel = GameObject.Find("Panel_ColorWheel");
        colorWheelOrgPosX = panelColorWheel.transform.localPosition.x;
        // The wheel button stays untappable until ShowColorWheel enables it, which happens only
        // when the Stamps menu opens.
        buttonColorWheel.collider.enabled = false;
        
        panelStamps = GameObject.Find("Panel_Stamps");
        panelStamps.transform.localPosition = new Vector3(
            panelStamps.transform.localPosition.x,
            MENUPANEL_Y_POSITION_OUT,
            panelStamps.transform.localPosition.z
        );
        
        panelColorPicker = GameObject.Find("Panel_ColorPicker");
        panelColorPicker.transform.localPosition = new Vector3(
            panelColorPicker.transform.localPosition.x,
            MENUPANEL_Y_POSITION_OUT,
            panelColorPicker.transform.localPosition.z
        );
        
        panelFaceStamps = GameObject.Find("Panel_FaceStamps");
        panelFaceStamps.transform.localPosition = new Vector3(
            panelFaceStamps.transform.localPosition.x,
            MENUPANEL_Y_POSITION_OUT,
            panelFaceStamps.transform.localPosition.z
        );
        
        panelPhoto = GameObject.Find("Photo");
        panelEditCharBottom = GameObject.Find("Panel_Bottom");
        
        //Scroll View clipping
        float width = 2048f / (((float)Screen.height / (float)Screen.width));
        float clipXOffset = width/2f - 233f;
        GameObject panelDraggableStamps = GameObject.Find("Panel_DraggableStamps");
        GameObject panelDraggableColorPicker = GameObject.Find("Panel_DraggableColorPicker");
        GameObject panelDraggableFaceStamps = GameObject.Find("Panel_DraggableFaceStamps");

        panelDraggableStamps.GetComponent<UIPanel>().clipRange = new Vector4(clipXOffset, 0, width, 2048);
        panelDraggableColorPicker.GetComponent<UIPanel>().clipRange = new Vector4(clipXOffset, 0, width, 2048);
        panelDraggableFaceStamps.GetComponent<UIPanel>().clipRange = new Vector4(clipXOffset, 0, width, 2048);

        panelDraggableStamps.transform.localPosition = new Vector3(
            -clipXOffset,
            panelDraggableStamps.transform.localPosition.y,
            panelDraggableStamps.transform.localPosition.z
        );

        panelDraggableColorPicker.transform.localPosition = new Vector3(
            -clipXOffset,
            panelDraggableColorPicker.transform.localPosition.y,
            panelDraggableColorPicker.transform.localPosition.z
        );

        panelDraggableFaceStamps.transform.localPosition = new Vector3(
            -clipXOffset,
            panelDraggableFaceStamps.transform.localPosition.y,
            panelDraggableFaceStamps.transform.localPosition.z
        );

        // The drag catchers are sized to the computed width and 640 high, so swipes register
        // across the whole screen width.
        panelStamps.GetComponent<BoxCollider>().size = new Vector3(width, 640, 0);
        panelFaceStamps.GetComponent<BoxCollider>().size = new Vector3(width, 640, 0);
        panelColorPicker.GetComponent<BoxCollider>().size = new Vector3(width, 640, 0);
        
        //Setup dictionaries
        cameraZoomPosDictionary = new Dictionary<GameState, Vector3>(){
            { GameState.EditCharacter, new Vector3(0f, 0.300f, -0.76f) },
            { GameState.ZoomedInHead, new Vector3(0f, 0.330f, -0.55f) },
            { GameState.ZoomedInBody, new Vector3(0f, 0.231f, -0.41f) },
            { GameState.ZoomedInLeftArm, new Vector3(0.01f, 0.186f, -0.40f) },
            { GameState.ZoomedInRightArm, new Vector3(-0.01f, 0.186f, -0.4f) },
            { GameState.ZoomedInLegs, new Vector3(0f, 0.205f, -0.287f) }
        };

        cameraZoomRotDictionary = new Dictionary<GameState, Vector3>(){
            { GameState.EditCharacter, new Vector3(0f, 0f, 0f) },
            { GameState.ZoomedInHead, new Vector3(0f, 0f, 0f) },
            { GameState.ZoomedInBody, new Vector3(0f, 0f, 0f) },
            { GameState.ZoomedInLeftArm, new Vector3(0f, 0f, 0f) },
            { GameState.ZoomedInRightArm, new Vector3(0f, 0f, 0f) },
            { GameState.ZoomedInLegs, new Vector3(9.6f, 0f, 0f) }
        };

        zoomPanelsDictionary = new Dictionary<GameState, GameObject>() {
            {GameState.EditCharacter, panelEditCharacter},
            {GameState.ZoomedInHead, panelZoomedInHead},
            {GameState.ZoomedInBody, panelZoomedInChest},
            {GameState.ZoomedInLeftArm, panelZoomedInChest},
            {GameState.ZoomedInRightArm, panelZoomedInChest},
            {GameState.ZoomedInLegs, panelZoomedInChest}
        };

        menuPanelsDictionary = new Dictionary<MenuState, GameObject>() {
            {MenuState.Faceparts, panelFaceStamps},
            {MenuState.Paint, panelColorPicker},
            {MenuState.Stamps, panelStamps}
        };

        stateBodyPartsDictionary = new Dictionary<GameState, string>(){
            { GameState.ZoomedInBody, "Body" },
            { GameState.ZoomedInHead, "Head" },
            { GameState.ZoomedInLeftArm, "ArmL" },
            { GameState.ZoomedInRightArm, "ArmR" },
            { GameState.ZoomedInLegs, "Legs" }
        };

        //Setup Picker-to-Wheel and Wheel-to-Picker buttons dictionaries
        pickerToWheelDictionary = new Dictionary<GameObject, GameObject>();
        wheelToPickerDictionary = new Dictionary<GameObject, GameObject>();

        // Assumes objects ColorArm_0 to ColorArm_19 and Button_WheelArm_0 to Button_WheelArm_19
        // exist and are active, each with child buttons numbered 1 to 3. If any one is missing,
        // Find returns null and the chained call throws.
        for (int x = 0; x < 20; x++)
        {
            for (int y = 1; y < 4; y++)
            {
                GameObject pickerButton = GameObject.Find("ColorArm_" + x).transform.FindChild("ColorPickerButton_" + y).gameObject;
                GameObject wheelButton = GameObject.Find("Button_WheelArm_" + x).transform.FindChild("WheelButton_" + y).gameObject;

                pickerToWheelDictionary.Add(pickerButton, wheelButton);
                wheelToPickerDictionary.Add(wheelButton, pickerButton);
            }
        }
        
        // Tab checkboxes are gathered per menu by tag, and only objects active during Awake are
        // found.
        GameObject[] stampsArr = GameObject.FindGameObjectsWithTag("ButtonStamps");
        UICheckbox[] stampsCheckboxArr = new UICheckbox[stampsArr.Length];
        for (int i = 0; i < stampsArr.Length; i++)
        {
            stampsCheckboxArr[i] = stampsArr[i].GetComponent<UICheckbox>();
        }

        GameObject[] paintArr = GameObject.FindGameObjectsWithTag("ButtonPaint");
        UICheckbox[] paintCheckboxArr = new UICheckbox[paintArr.Length];
        for (int i = 0; i < paintArr.Length; i++)
        {
            paintCheckboxArr[i] = paintArr[i].GetComponent<UICheckbox>();
        }

        GameObject[] facepartsArr = GameObject.FindGameObjectsWithTag("ButtonFaceparts");
        UICheckbox[] facepartsCheckboxArr = new UICheckbox[facepartsArr.Length];
        for (int i = 0; i < facepartsArr.Length; i++)
        {
            facepartsCheckboxArr[i] = facepartsArr[i].GetComponent<UICheckbox>();
        }
        
        checkboxesDictionary = new Dictionary<MenuState, UICheckbox[]>() {
            {MenuState.Stamps, stampsCheckboxArr},
            {MenuState.Paint, paintCheckboxArr},
            {MenuState.Faceparts, facepartsCheckboxArr}
        };
        
        Game.editedBodyPart = "None";
    }
    
    /// <summary>
    /// Loads the face-parts tab texture only when the material has none, then the second stamp
    /// atlas. ResetAtlases sets the texture back to null, so the next entry into a zoomed state
    /// loads it again.
    /// </summary>
    public void LoadDelayedAtlases()
    {
        if (facePartsMenuMaterial.GetTexture("_MainTex") == null)
        {
            facePartsMenuMaterial.SetTexture("_MainTex", Resources.Load(facePartsMenuTextureName) as Texture2D);
        }
        LoadStampAtlas2(true);
    }
	
	/// <summary>
	/// Must run after Awake, since it uses the cached panels and stamps. If Game.gameState already
	/// reads EditCharacter here, the SwitchState call takes the startup branch of
	/// DisableMenusForState and unloads the stamp and face-part atlases.
	/// </summary>
	void Start () {
	    LoadGUIAtlasNoAlpha(true);

	    GameObject.Find("WhitePlane").renderer.enabled = true;
        GameObject.Find("WhitePlane").GetComponent<FadeIn>().FadeOutFromWhite();

        itemsToDeactivate = new List<GameObject>(){panelZoomedInHead, panelZoomedInArm, panelZoomedInLegs, panelZoomedInChest,
                            panelColorPicker, panelStamps, panelFaceStamps, panelBackDrop, panelColorWheel, panelEditCharacter};

		// Gives both stamps and the stamp preview sprites one starting colour before any menu is
		// shown.
		SetStartColor(new Color(0.33f, 0.6f, 0.99f, 1.0f));
        EnableBodyColliders();
        DisablePoseColliders();

		SwitchState(GameState.EditCharacter, MenuState.None);
        
        // The backdrop and colour picker are switched off explicitly after SwitchState.
        // previousMenu is reset to None, so the first zoom falls back to the Paint menu in the
        // Zoom methods.
        panelBackDrop.SetActive(false);
        previousMenu = MenuState.None;
        panelColorPicker.SetActive(false);

        // HOTween is set up here and not in Awake, so no tween should be started before this
        // point. The overwrite manager lets a newer tween on the same property take over from one
        // still running.
        HOTween.Init(true, false, true);
        HOTween.EnableOverwriteManager(true);

        // The part render textures must exist before their sizes can be read for the undo buffers:
        // the head sets the large buffer and the left leg the small one.
        GameObject.Find("Character").GetComponent<SetupCharacterTextures>().CreateRenderTextures();
        RenderTexture headTexture = GameObject.Find("Head").renderer.material.GetTexture("_Current") as RenderTexture;
        previousStampTexture = new RenderTexture(headTexture.width, headTexture.height, 0, RenderTextureFormat.ARGB32);
        previousStampTexture.Create();

        RenderTexture legTexture = GameObject.Find("LegL").renderer.material.GetTexture("_Current") as RenderTexture;
        previousStampTextureSmall = new RenderTexture(legTexture.width, legTexture.height, 0, RenderTextureFormat.ARGB32);
        previousStampTextureSmall.Create();

        // The home and clear sprites start transparent, the bottom bar starts lowered, and input
        // and the edit buttons start off. HideAllButtons(false, ...) or TweenEditCharacter has to
        // bring them back.
        buttonHome.GetComponentInChildren<UISprite>().alpha = 0f;
        buttonClean.GetComponentInChildren<UISprite>().alpha = 0f;

        panelEditCharBottom.transform.Translate(0, -0.5f, 0);

        inputManager.DisableInput();
        DisableEditCharacterButtonColliders(true);
	}
	
    /// <summary>
    /// Escape does nothing while the camera is zooming. Otherwise it closes an open photo first,
    /// then leaves for the start menu from the full-body view, and in any other case returns to the
    /// full-body view. The IsInvoking checks keep a second press from restarting an exit that is
    /// already under way.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !characterAnimation.isZooming)
        {
            if (photoObj.activeSelf)
            {
                ButtonSaveScreenshot();
            }
            else if ((Game.gameState == GameState.EditCharacter) &&
                     (!IsInvoking("LoadStartMenu")) && (!IsInvoking("ActuallyLoadStartMenu")))
            {
                BackToStartMenu();
            }
            else
            {
                BackToEditCharacter(buttonBack.gameObject);
            }
        }
    }

    /// <summary>
    /// Only taps on BodyColliders count. A tap on a new part records it and zooms, except that
    /// tapping a leg while already in the legs view only switches selectedBodyPart to that leg,
    /// with no sound or zoom. For example, in the legs view with LegLCollider selected, a tap on
    /// LegRCollider just selects it.
    /// </summary>
    public void Tap(TFTapEvent touchEvent)
    {
        if (!enabled) { return; }
        
        if (touchEvent.item.tag == "BodyColliders")
        {
            if (selectedBodyPart == null || touchEvent.item.name != selectedBodyPart.name)
            {
                selectedBodyPart = touchEvent.item;

                if (!(touchEvent.item.name.Contains("Leg") && selectedBodyPart.name.Contains("Leg")
                    && Game.gameState == GameState.ZoomedInLegs))
                {
                    mainCamera.audio.PlayOneShot(charTapClip);

                    if (touchEvent.item.name == "HeadCollider")
                    {
                        ZoomHead();
                    }
                    else if (touchEvent.item.name == "BodyCollider")
                    {
                        ZoomChest();
                    }
                    else if (touchEvent.item.name == "ArmLCollider")
                    {
                        ZoomLeftArm();
                    }
                    else if (touchEvent.item.name == "ArmRCollider")
                    {
                        ZoomRightArm();
                    }
                    else if (touchEvent.item.name == "LegLCollider" || touchEvent.item.name == "LegRCollider")
                    {
                        ZoomLegs();
                    }
                }
            }
            else if (touchEvent.item.tag == "BodyColliders" && touchEvent.item.name == selectedBodyPart.name
                && Game.menuState == MenuState.Paint)
            {
                // A second tap on the part already zoomed in is passed to that part's LinePaint,
                // but only while the Paint menu is open.
                selectedBodyPart.GetComponent<LinePaint>().Tap(touchEvent);
            }
        }
    }

    /// <summary>
    /// Face parts are only offered for the head and the full-body view, so for body, arms or legs a
    /// Faceparts request becomes Paint. DisableMenusForState has to run before the states change,
    /// because it compares the current and next values to keep both the old and the new panels
    /// active during the slide. SetCheckbox runs last so it ticks the tabs of the new menu.
    /// </summary>
    void SwitchState(GameState gState, MenuState mState)
    {
        if (gState != GameState.ZoomedInHead && gState != GameState.EditCharacter && mState == MenuState.Faceparts)
        {
            mState = MenuState.Paint;
        }

		DisableMenusForState(gState, mState);
		
		if (ColorSelectWheelMain.isOpen)
			ColorSelectWheelMain.Close();

        if (Game.menuState != mState)
        {
            SwitchToMenuState(mState);
        }

        if (Game.gameState != gState)
        {
            SwitchToGameState(gState);
        }
        
        SetCheckbox();
    }

    /// <summary>
    /// Records the menu being left in previousMenu, which TweenPaperInOut and
    /// TweenToEditCharacterState later slide out. The colour wheel belongs to the Stamps menu only:
    /// any other menu hides it after 0.2 s and makes its button untappable.
    /// </summary>
    void SwitchToMenuState(MenuState state)
    {
        previousMenu = Game.menuState;

        Game.menuState = state;
        
        if (Game.menuState == MenuState.Paint)
        {
            ColorPickerMain.CenterSelectedColor();
        }

        if (Game.menuState == MenuState.Stamps)
        {
            ShowColorWheel();
        } else {
            Invoke("HideColorWheel", 0.2f);
            buttonColorWheel.collider.enabled = false;
        }
    }

    /// <summary>
    /// Slides the wheel back to its original X with an overshoot ease and makes its button
    /// tappable. For the first few visits it also opens the wheel and plays the palette sound.
    /// </summary>
    void ShowColorWheel()
    {
        HOTween.To(
            panelColorWheel.transform,
            0.3f,
            new TweenParms()
                .Prop("localPosition",
                    new Vector3(
                        colorWheelOrgPosX,
                        panelColorWheel.transform.localPosition.y,
                        panelColorWheel.transform.localPosition.z
                    ),
                    false
                )
                .Ease(EaseType.EaseOutBack)
        );
        
        buttonColorWheel.collider.enabled = true;
		
		stampMenuVisitCount = PlayerPrefs.GetInt("stampMenuVisitCount");
		
		if ((stampMenuVisitCount >= -1) && (stampMenuVisitCount < 3)) {
			PlayerPrefs.SetInt("stampMenuVisitCount", stampMenuVisitCount+1);
			ColorSelectWheelMain.Open();
			mainCamera.audio.PlayOneShot(palettebOpenClip);
		}
    }

    /// <summary>
    /// Parks the wheel 200 units left of its original X. Called through Invoke with a 0.2 s delay,
    /// so the outgoing menu paper starts moving first.
    /// </summary>
    void HideColorWheel()
    {
        HOTween.To(
            panelColorWheel.transform,
            0.3f,
            new TweenParms()
                .Prop("localPosition",
                    new Vector3(
                        colorWheelOrgPosX - 200,
                        panelColorWheel.transform.localPosition.y,
                        panelColorWheel.transform.localPosition.z
                    ),
                    false
                )
                .Ease(EaseType.EaseInBack)
        );
    }

    /// <summary>
    /// Runs in a fixed order: first the Faceparts-to-Paint check, then the part being left is
    /// saved, and only then do the states move. When leaving EditCharacter, Game.gameState is set
    /// early so that TweenFromEditCharacterState reads the new state, and on that path
    /// previousState ends equal to the new state.
    /// </summary>
    void SwitchToGameState(GameState state) {
		CheckIfMenuExistsAtBodypart(state);

        // Saving is keyed by the state being left, for example ZoomedInHead saves "Head". It is
        // skipped from the full-body view, which has no entry in the map, and skipped while
        // SaveCharacter is disabled.
        if (Game.gameState != GameState.EditCharacter && saveCharacter.enabled) {
            saveCharacter.Save(stateBodyPartsDictionary[Game.gameState]);
        }

        if (Game.gameState == GameState.EditCharacter)
        {
            if (state != GameState.EditCharacter)
            {
                Game.gameState = state;
                ColorPickerMain.CenterSelectedColor();
                characterAnimation.ResetRotation();
                TweenFromEditCharacterState();
            }
        }
        else if (state != GameState.EditCharacter)
        {
            // Body, arms and legs share one panel, so the panels only swap when the head is on
            // either side of the move. TweenButtonsInOut still reads the old state to find the
            // panel that slides out.
            if (state == GameState.ZoomedInHead || Game.gameState == GameState.ZoomedInHead)
            {
                TweenButtonsInOut(zoomPanelsDictionary[state]);
            }
        }

        previousState = Game.gameState;
        Game.gameState = state;
    }
	
	/// <summary>
	/// Catches a move from one zoomed part to another non-head part when the menu was just forced
	/// from Faceparts to Paint. Example: head with Faceparts, then a tap on an arm. SwitchState
	/// turns Faceparts into Paint and previousMenu becomes Faceparts, so BringPaintMenu swaps the
	/// face-stamps paper for the colour picker.
	/// </summary>
	void CheckIfMenuExistsAtBodypart(GameState state) {
		if (state != GameState.ZoomedInHead) {
			if (Game.gameState != GameState.EditCharacter) {
				if (state != GameState.EditCharacter) {
					if (Game.menuState == MenuState.Paint) {
						if (previousMenu == MenuState.Faceparts) {
							BringPaintMenu();
						}
					}
				}
			}
		}
	}

	
	/// <summary>
	/// TweenPaperInOut slides out menuPanelsDictionary[previousMenu] (here the face-stamps paper)
	/// and slides in the colour picker.
	/// </summary>
	void BringPaintMenu() {
		Game.menuState = MenuState.Paint;
		TweenPaperInOut(panelColorPicker);
	}

    /// <summary>
    /// Tweens the camera to the targets of the state already stored in Game.gameState, so it must
    /// be called after SwitchState. Both tweens last 1 s, and only the position tween reports
    /// completion, which clears isZooming and unblocks Escape.
    /// </summary>
    void ZoomStart()
    {
        HOTween.To(
            mainCamera.transform,
            1,
            new TweenParms()
                .Prop("position", cameraZoomPosDictionary[Game.gameState], false)
                .Ease(EaseType.EaseOutQuint)
                .OnComplete(ZoomComplete)
        );
        
        HOTween.To(
            mainCamera.transform,
			1,
            new TweenParms()
                .Prop("rotation", cameraZoomRotDictionary[Game.gameState], false)
                .Ease(EaseType.EaseOutQuint)
        );
		
		// Zoomed states start the pose animation and reset the 2D animation. The full-body view
		// leaves its reaction to ZoomComplete.
		characterAnimation.isTutorial = false;
        characterAnimation.isZooming = true;
		
		if (Game.gameState != GameState.EditCharacter) {
			characterAnimation.PlayCharacterPose();
			GameObject.Find("Character").GetComponent<AnimControl>().Reset2DAnim();
		}
    }

    /// <summary>
    /// When arriving at the full-body view, plays the reaction for the part just edited and frees
    /// unused assets. editedBodyPart is cleared after every zoom either way.
    /// </summary>
    void ZoomComplete()
    {
	  	characterAnimation.isZooming = false;
		if (Game.gameState == GameState.EditCharacter) {
			characterAnimation.PlayReaction(Game.editedBodyPart);
			
			//iOS startup fix
			Resources.UnloadUnusedAssets();
		}

        Game.editedBodyPart = "None";
    }

    /// <summary>
    /// The order matters. The pose is stopped while Game.gameState still names the zoomed part, and
    /// SwitchState must update the state before ZoomStart reads the camera target. The body
    /// colliders come back for part selection, and every pose collider is turned off.
    /// </summary>
    void ZoomFullBody()
    {
        selectedBodyPart = null;
		characterAnimation.StopCharacterPose(Game.gameState);
        previousMenu = Game.menuState;
        SwitchState(GameState.EditCharacter, MenuState.None);
        characterAnimation.ResetRotation();
        ZoomStart();
        EnableBodyColliders();
        DisablePoseColliders();
    }

    /// <summary>
    /// The menu choice falls back in turn: the current menu, then the one before it, then Paint.
    /// ZoomStart and the pose tween always receive a real menu, so menuPanelsDictionary lookups
    /// never see None.
    /// </summary>
    void ZoomHead()
    {
        MenuState m = Game.menuState;
        if (m == MenuState.None)
        {
            m = previousMenu;
        }
        if (m == MenuState.None)
        {
            m = MenuState.Paint;
        }

        // The pose collider is chosen by substring, so every pose collider whose name contains
        // "Head" is enabled.
        SwitchState(GameState.ZoomedInHead, m);
        ZoomStart();
        EnablePoseCollider("Head");
    }

    void ZoomChest()
    {
        MenuState m = Game.menuState;
        if (m == MenuState.None)
        {
            m = previousMenu;
        }
        if (m == MenuState.None)
        {
            m = MenuState.Paint;
        }

        SwitchState(GameState.ZoomedInBody, m);
        ZoomStart();
        EnablePoseCollider("Body");
    }

    void ZoomLeftArm()
    {
        MenuState m = Game.menuState;
        if (m == MenuState.None)
        {
            m = previousMenu;
        }
        if (m == MenuState.None)
        {
            m = MenuState.Paint;
        }

        SwitchState(GameState.ZoomedInLeftArm, m);
        characterAnimation.ResetRotation();
        ZoomStart();
        EnablePoseCollider("ArmL");
    }

    void ZoomRightArm()
    {
        MenuState m = Game.menuState;
        if (m == MenuState.None)
        {
            m = previousMenu;
        }
        if (m == MenuState.None)
        {
            m = MenuState.Paint;
        }

        SwitchState(GameState.ZoomedInRightArm, m);
        characterAnimation.ResetRotation();
        ZoomStart();
        EnablePoseCollider("ArmR");
    }

    void ZoomLegs()
    {
        MenuState m = Game.menuState;
        if (m == MenuState.None)
        {
            m = previousMenu;
        }
        if (m == MenuState.None)
        {
            m = MenuState.Paint;
        }

        SwitchState(GameState.ZoomedInLegs, m);
        ZoomStart();
        // "Leg" matches the left and right leg pose colliders alike, so the legs view enables
        // both.
        EnablePoseCollider("Leg");
    }

    /// <summary>
    /// ZoomFullBody must run first: it fills previousState and previousMenu, and
    /// TweenToEditCharacterState uses them to pick the panels that slide out.
    /// </summary>
    public void BackToEditCharacter(GameObject button)
    {
        ZoomFullBody();
        TweenToEditCharacterState();
    }

    /// <summary>
    /// After the delay, hide = true turns off input and the edit buttons and fades the home and
    /// clear buttons to alpha 0. hide = false restores all of them with alpha 1.
    /// </summary>
    public IEnumerator HideAllButtons(bool hide, float delay)
    {
        yield return new WaitForSeconds(delay);
        if (hide)
        {
            inputManager.DisableInput();
        }
        else
        {
            inputManager.EnableInput();
        }

        DisableEditCharacterButtonColliders(hide);

        TweenEditCharacterButtons(0f, hide == true ? 0 : 1);
    }

    /// <summary>
    /// Despite its name, passing false enables the four buttons; the argument is the hidden state.
    /// </summary>
    void DisableEditCharacterButtonColliders(bool hide)
    {
        buttonPhoto.collider.enabled = !hide;
        buttonClean.collider.enabled = !hide;
	    buttonPattern.collider.enabled = !hide;
		buttonHome.collider.enabled = !hide;
    }

    /// <summary>
    /// Timeline in seconds after the call: 0.01 edit buttons fade out, 0.35 backdrop sound, 0.4
    /// zoom panel in, 0.55 backdrop in, 0.6 paper sound, 0.8 menu paper in, 1.0 back button fades
    /// in, 1.3 back collider and input on. Input stays off until every slide has finished.
    /// </summary>
    void TweenFromEditCharacterState()
    {
        inputManager.DisableInput();
        DisableEditCharacterButtonColliders(true);

        StartCoroutine(TweenButtonBack(1f));
        StartCoroutine(TweenEditCharacter(0.01f, 0f));
        StartCoroutine(TweenButtons(0.4f, zoomPanelsDictionary[Game.gameState], 0.3f, EaseType.EaseOutBack, BUTTONPANEL_Y_POSITION_IN));
        StartCoroutine(TweenBackdrop(0.55f, panelBackDrop, 0.5f, EaseType.EaseOutBack, BACKDROP_Y_POSITION_IN));
        StartCoroutine(PlayDelayedAudio(toolsBGInClip, 0.35f));
        StartCoroutine(
            TweenPaper(0.8f, menuPanelsDictionary[Game.menuState], 0.4f, EaseType.EaseOutBack, MENUPANEL_Y_POSITION_IN)
        );
        StartCoroutine(PlayDelayedAudio(toolsPapersInClip, 0.6f));
        StartCoroutine(TweenFromEditCharacterStateComplete(1.3f));
    }

    /// <summary>
    /// The reverse of the zoom-in timeline, using previousMenu and previousState because the
    /// current values already read None and EditCharacter. Papers go out at 0, buttons and backdrop
    /// at 0.2, the edit buttons fade in at 0.5, and input returns at 0.6.
    /// </summary>
    void TweenToEditCharacterState()
    {
        buttonBack.collider.enabled = false;
        inputManager.DisableInput();

        HOTween.To(buttonBack, 0.2f,
            new TweenParms()
                .Prop("alpha", 0, false)
                .Ease(EaseType.Linear)
        );

        StartCoroutine(
            TweenPaper(0f, menuPanelsDictionary[previousMenu], 0.3f, EaseType.EaseInExpo, MENUPANEL_Y_POSITION_OUT)
        );
        StartCoroutine(
            TweenButtons(0.2f, zoomPanelsDictionary[previousState], 0.2f, EaseType.EaseInExpo, BUTTONPANEL_Y_POSITION_OUT)
        );
        StartCoroutine(
            PlayDelayedAudio(toolsButtonsOutClip, 0.2f)
        );
        StartCoroutine(TweenBackdrop(0.2f, panelBackDrop, 0.3f, EaseType.EaseInExpo, BACKDROP_Y_POSITION_OUT));
        StartCoroutine(PlayDelayedAudio(toolsBGOutClip, 0.2f));
        StartCoroutine(TweenEditCharacter(0.50f, 1f));
        StartCoroutine(TweenToEditCharacterStateComplete(0.6f));
    }

    /// <summary>
    /// Must be called while Game.gameState still names the state being left, so that the old panel
    /// drops at 0 s. The new panel rises at 0.3 s for 0.4 s, and input returns at 0.75 s, just
    /// after that slide ends at 0.7 s.
    /// </summary>
    void TweenButtonsInOut(GameObject panel)
    {
        inputManager.DisableInput();

        StartCoroutine(TweenButtons(0f, zoomPanelsDictionary[Game.gameState], 0.3f, EaseType.EaseInExpo, BUTTONPANEL_Y_POSITION_OUT));
        StartCoroutine(PlayDelayedAudio(toolsButtonsOutClip, 0f));
        StartCoroutine(TweenButtons(0.3f, panel, 0.4f, EaseType.EaseOutBack, BUTTONPANEL_Y_POSITION_IN));
        StartCoroutine(PlayDelayedAudio(toolsButtonsInClip, 0.3f));
        StartCoroutine(EnableInput(0.75f));
    }

    /// <summary>
    /// Callers run SwitchState first, so previousMenu names the paper being left. It drops in 0.2
    /// s, then the new paper rises from 0.2 s to 0.5 s, and input returns at 0.51 s.
    /// </summary>
    void TweenPaperInOut(GameObject panel)
    {
        inputManager.DisableInput();
		StartCoroutine(PlayDelayedAudio(toolsPapersInClip, 0.1f));
        StartCoroutine(TweenPaper(0f, menuPanelsDictionary[previousMenu], 0.2f, EaseType.EaseInExpo, MENUPANEL_Y_POSITION_OUT));
        StartCoroutine(TweenPaper(0.2f, panel, 0.3f, EaseType.EaseOutBack, MENUPANEL_Y_POSITION_IN));
        StartCoroutine(EnableInput(0.51f));
    }
    
    /// <summary>
    /// Fades the back button panel to full alpha over 0.4 s once the delay has passed.
    /// </summary>
    IEnumerator<WaitForSeconds> TweenButtonBack(float delay) {
        yield return new WaitForSeconds(delay);
        HOTween.To(buttonBack, 0.4f,
            new TweenParms()
                .Prop("alpha", 1, false)
                .Ease(EaseType.Linear)
        );
    }

    IEnumerator<WaitForSeconds> TweenPaperInOutComplete(float delay)
    {
        yield return new WaitForSeconds(delay);
    }
    
    /// <summary>
    /// Slides a menu paper to yPos. The x and z values are read when the delay ends, so the tween
    /// keeps whatever horizontal position the panel has at that moment.
    /// </summary>
    IEnumerator<WaitForSeconds> TweenPaper(float delay, GameObject obj, float duration, EaseType easeType, int yPos){
		yield return new WaitForSeconds(delay);
        HOTween.To(
            obj.transform,
            duration,
            new TweenParms().Prop(
                "localPosition",
                new Vector3(
                    obj.transform.localPosition.x,
                    yPos,
                    obj.transform.localPosition.z
                ),
                false
            )
                .Ease(easeType)
        );
	}

    /// <summary>
    /// Same movement as TweenPaper, used for the zoom button panels.
    /// </summary>
    IEnumerator<WaitForSeconds> TweenButtons(float delay, GameObject obj, float duration, EaseType easeType, int yPos)
    {
        yield return new WaitForSeconds(delay);
        HOTween.To(
            obj.transform,
            duration,
            new TweenParms().Prop(
                "localPosition",
                new Vector3(
                    obj.transform.localPosition.x,
                    yPos,
                    obj.transform.localPosition.z
                ),
                false
            )
                .Ease(easeType)
        );
    }
	
    /// <summary>
    /// Same movement as TweenPaper, used for the backdrop.
    /// </summary>
    IEnumerator<WaitForSeconds> TweenBackdrop(float delay, GameObject obj, float duration, EaseType easeType, int yPos)
    {
        yield return new WaitForSeconds(delay);
        HOTween.To(
            obj.transform,
            duration,
            new TweenParms().Prop(
                "localPosition",
                new Vector3(
                    obj.transform.localPosition.x,
                    yPos,
                    obj.transform.localPosition.z
                ),
                false
            )
                .Ease(easeType)
        );
    }
    
    /// <summary>
    /// Lets other components start the edit-button fade without handling the coroutine themselves.
    /// </summary>
    public void TweenEditCharacterButtons(float delay, float target)
    {
        StartCoroutine(TweenEditCharacter(delay, target));
    }
    
    /// <summary>
    /// A target of 0 hides: the home and clear sprites fade to 0, the paper-out sound plays and the
    /// bottom bar drops. Any other target fades them to that alpha, plays the paper-in sound and
    /// raises the bar. The bar's x and z are forced to 0 in both cases.
    /// </summary>
    public IEnumerator TweenEditCharacter(float delay, float target)
    {
        yield return new WaitForSeconds(delay);
        HOTween.To(
            buttonHome.GetComponentInChildren<UISprite>(),
            0.2f,
            new TweenParms()
                .Prop("alpha", target, false)
                .Ease(EaseType.Linear)
        );
        HOTween.To(
            buttonClean.GetComponentInChildren<UISprite>(),
            0.2f,
            new TweenParms()
                .Prop("alpha", target, false)
                .Ease(EaseType.Linear)
        );

        if (target == 0f)
        {
            StartCoroutine(PlayDelayedAudio(toolsPapersOutClip, 0f));
        }
        else
        {
            StartCoroutine(PlayDelayedAudio(toolsPapersInClip, 0f));
        }

        // Fixed local Y values for the bottom bar, separate from the panel constants above.
        int hiddenYPos = -530;
        int visibleYPos = -30;
        int newYPos = visibleYPos;
        if (target == 0f)
        {
            newYPos = hiddenYPos;
        }

        HOTween.To(
            panelEditCharBottom.transform,
            0.4f,
            new TweenParms()
                .Prop("localPosition", new Vector3(0f, newYPos, 0f), false)
                .Ease(EaseType.EaseOutBack)
        );
    }

    /// <summary>
    /// Closes the zoom-in timeline: the back button becomes tappable and input returns.
    /// </summary>
    IEnumerator<WaitForSeconds> TweenFromEditCharacterStateComplete(float delay)
    {
        yield return new WaitForSeconds(delay);
        buttonBack.collider.enabled = true;
        inputManager.EnableInput();
    }
    
    /// <summary>
    /// Closes the zoom-out timeline by bringing back the edit buttons and input.
    /// </summary>
    IEnumerator<WaitForSeconds> TweenToEditCharacterStateComplete(float delay)
    {
        yield return new WaitForSeconds(delay);
        DisableEditCharacterButtonColliders(false);
        inputManager.EnableInput();
    }

    /// <summary>
    /// Plays a one-shot clip on the camera's AudioSource after the delay, so sounds line up with
    /// the staggered slides.
    /// </summary>
    IEnumerator<WaitForSeconds> PlayDelayedAudio(AudioClip clip, float delay)
    {
        yield return new WaitForSeconds(delay);
        mainCamera.audio.PlayOneShot(clip);
    }

    /// <summary>
    /// Re-enables input after the delay. Callers size the delay just past their last tween.
    /// </summary>
    IEnumerator<WaitForSeconds> EnableInput(float delay)
    {
        yield return new WaitForSeconds(delay);
        inputManager.EnableInput();
    }

    /// <summary>
    /// Tapping the open tab does nothing, so the same paper never slides out and back in.
    /// SwitchState runs before TweenPaperInOut so that previousMenu names the menu being left.
    /// </summary>
    void TappedOnPaintMenu(GameObject button)
    {
        if (Game.menuState == MenuState.Paint)
        {
            return;
        }

        SwitchState(Game.gameState, MenuState.Paint);
        TweenPaperInOut(panelColorPicker);
    }

    void TappedOnStampMenu(GameObject button)
    {
        if (Game.menuState == MenuState.Stamps)
        {
            return;
        }
        
        SwitchState(Game.gameState, MenuState.Stamps);
        TweenPaperInOut(panelStamps);
    }

    /// <summary>
    /// Outside the head and full-body view, SwitchState stores Paint instead of Faceparts.
    /// </summary>
    void TappedOnFaceStampMenu(GameObject button)
    {
        if (Game.menuState == MenuState.Faceparts)
        {
            return;
        }
        
        SwitchState(Game.gameState, MenuState.Faceparts);
        TweenPaperInOut(panelFaceStamps);
    }
    
    /// <summary>
    /// Toggles the colour wheel on each tap of its button.
    /// </summary>
    void TappedOnColorSelectWheel()
    {
		if (ColorSelectWheelMain.isOpen){
			ColorSelectWheelMain.Close();
		}
		else{
			ColorSelectWheelMain.Open();
		}
    }

    /// <summary>
    /// Hands photo taking to the PhotoButton on the photo button object.
    /// </summary>
    void ButtonPhoto()
    {
        buttonPhoto.gameObject.GetComponent<PhotoButton>().Clicked();
    }

    /// <summary>
    /// Escape and the done button both close the photo view by calling PhotoFrame.ReturnToGame.
    /// </summary>
    void ButtonSaveScreenshot()
    {
        ButtonPhotoDone();
    }

    void ButtonPhotoDone()
    {
        GameObject.Find("Photo").GetComponent<PhotoFrame>().ReturnToGame();
    }

    /// <summary>
    /// Both buttons delegate to sibling components on this GameObject.
    /// </summary>
    void ClearCharacter()
    {
        GetComponent<ClearCharacter>().DoTheDeed();
    }

    void SwitchBackgroundPattern()
    {
        GetComponent<ChangeBackgroundPattern>().SwitchToNextBoxTexture();
    }

    /// <summary>
    /// Searches for the body colliders on every call, so only parts active at that moment get the
    /// colour. With the default modifier, (0.2, 0.4, 0.6, 1) becomes (0.23, 0.43, 0.63, 1).
    /// </summary>
    public void SetColorFromPaletteA(Color c)
    {
        GameObject[] tempBodyColliders = GameObject.FindGameObjectsWithTag("BodyColliders");

        for (int i = 0; i < tempBodyColliders.Length; i++)
        {
            tempBodyColliders[i].GetComponent<LinePaint>().color = c - colorModifier;
        }
    }

    /// <summary>
    /// The stored stamp colour gets the brightening modifier, but the preview sprites show the
    /// colour exactly as picked. The stamps panel is switched on for the search because
    /// GetComponentsInChildren skips inactive children by default, and it is switched off again
    /// only if it started off.
    /// </summary>
    public void SetColorFromPaletteB(Color c)
    {
        currentPaletteBColor = c - colorModifier;
        bool panelWasDeactivated = false;
        if (!panelStamps.active) {
            panelStamps.active = true;
            panelWasDeactivated = true;
        }
        
        UISprite[] sprites = panelStamps.GetComponentsInChildren<UISprite>();
        foreach (UISprite spr in sprites) {
            if (spr.name.Contains("StampImage_")) {
                spr.color = c;
            }
        }
        if (panelWasDeactivated) {
            panelStamps.active = false;
        }
    }
	
	/// <summary>
	/// Unlike SetColorFromPaletteB, applies the colour without the modifier, and it also sets both
	/// stamps directly. Run from Start while panelStamps is still active, so its preview sprites
	/// are found.
	/// </summary>
	void SetStartColor(Color c) {
		
		currentPaletteBColor = c;
        
        stamp1.SetStampColor(c);
        stamp2.SetStampColor(c);
        
        UISprite[] sprites = panelStamps.GetComponentsInChildren<UISprite>();
        foreach (UISprite spr in sprites) {
            if (spr.name.Contains("StampImage_")) {
                spr.color = c;
            }
        }

    }

    /// <summary>
    /// Re-enables every body collider first, so the named part ends up the only one disabled; "All"
    /// disables them all. The match is by substring, so "Arm" catches both arms.
    /// </summary>
    void DisableBodyCollider(string part)
    {
        EnableBodyColliders();
        foreach (Collider c in bodyColliders)
        {
            if (part == "All")
            {
                c.enabled = false;
            }
            else if (c.name.Contains(part))
            {
                c.enabled = false;
            }
        }
	}
	
	void EnableBodyColliders() {
        foreach (Collider c in bodyColliders)
        {
            c.enabled = true;
        }
    }

    /// <summary>
    /// Turns off every pose collider; EnablePoseCollider and the full-body view rely on this.
    /// </summary>
    void DisablePoseColliders()
    {
        foreach (Collider c in bodyPoseColliders)
        {
            c.enabled = false;
        }
	}

    /// <summary>
    /// Clears every pose collider first, so only the parts matching the substring stay enabled;
    /// "All" enables every one.
    /// </summary>
    void EnablePoseCollider(string part)
    {
        DisablePoseColliders();
        foreach (Collider c in bodyPoseColliders)
        {
            if (part == "All")
            {
                c.enabled = true;
            }
            else if (c.name.Contains(part))
            {
                c.enabled = true;
            }
        }
    }

    /// <summary>
    /// Ticks every tab checkbox of the current menu. None has no entry in the dictionary, so it is
    /// skipped to avoid a failed lookup.
    /// </summary>
    void SetCheckbox()
    {
        if (Game.menuState != MenuState.None)
        {
            for (int x = 0; x < checkboxesDictionary[Game.menuState].Length; x++)
            {
                checkboxesDictionary[Game.menuState][x].isChecked = true;
            }
        }
    }
    
    /// <summary>
    /// Refreshes the greyed-out state of all four face-part menus, for example after parts are
    /// added or removed.
    /// </summary>
    public void CheckMaxFaceparts() {
        CheckMaxFaceparts("Eye");
        CheckMaxFaceparts("Eyebrow");
        CheckMaxFaceparts("Mouth");
        CheckMaxFaceparts("Nose");
    }
	
	/// <summary>
	/// The order of these tests matters: "Eyebrow" contains "Eye", so eyebrows must be tested
	/// first. Noses share the mouth limit. Returns true when the matching category is full, and
	/// false for a name that matches no category.
	/// </summary>
	public bool CheckMaxFaceparts(string partName) {
		
		facepartCheckReturnValue = false;
		
        if (partName.Contains("Eyebrow")) {
			CheckSpecificFacepart(partName, "Eyebrow", GetDeviceSpecificMaxEyes());
        } else if (partName.Contains("Eye")) {
			CheckSpecificFacepart(partName, "Eye", GetDeviceSpecificMaxEyes());
        } else if (partName.Contains("Nose")) {
            CheckSpecificFacepart(partName, "Nose", GetDeviceSpecificMaxMouths());
		} else if (partName.Contains("Mouth")) {
			CheckSpecificFacepart(partName, "Mouth", GetDeviceSpecificMaxMouths());
		}
		
        return facepartCheckReturnValue;
    }
	
	/// <summary>
	/// Counts the parts tagged match that are on layer 15 and compares the count with max. Menu
	/// items tagged "Menu" + match have their Background sprite set to alpha 0.2 when the category
	/// is full and 1.0 when it is not. Example: a low-memory device with 2 eyes on that layer gives
	/// 2 &gt;= 2, so the eye items grey out and the result is true.
	/// </summary>
	void CheckSpecificFacepart(string partName, string match, int max) {
		
		float alpha = 1.0f;
		
		GameObject[] existingSprites = GameObject.FindGameObjectsWithTag("Menu" + match);
		GameObject[] existingFaceparts = GameObject.FindGameObjectsWithTag(match);
		
		int partsOnModel = 0;
        foreach (GameObject go in existingFaceparts)
        {
            if (go.layer == 15) {
                partsOnModel++;
            }
        }
		
		if (partsOnModel >= max) {
			alpha = 0.2f;
			facepartCheckReturnValue = true;
		}
		
        foreach (GameObject go in existingSprites)
        {
            UISprite backgroundSprite = go.transform.FindChild("Background").GetComponent<UISprite>();
			
			// An item whose background is still at alpha 0 appears for the first time when the
			// category has room. It pops in from 1% of its scale to full size over 0.15 s.
			if ((backgroundSprite.alpha == 0f) && (alpha == 1.0f)) {
				Vector3 orgScale = go.transform.localScale;
				
				go.transform.localScale = new Vector3(orgScale.x*0.01f, orgScale.y*0.01f, 1f);
				Sequence seq = new Sequence(new SequenceParms());
				seq.Append(
				    HOTween.To(
				        go.transform,
				        0.15f,
				        new TweenParms().Prop("localScale", new Vector3(orgScale.x, orgScale.y, orgScale.z)).Ease(EaseType.EaseInOutSine)
				    )
				);
				seq.Play();
			}
			
			// Moving between 0.2 and 1.0 fades over 0.15 s. Every other case, including the first
			// reveal from 0, sets the alpha at once.
			if (((backgroundSprite.alpha == 0.2f) && (alpha == 1.0f)) || (backgroundSprite.alpha == 1.0f) && (alpha == 0.2f)) {
				Sequence seq = new Sequence(new SequenceParms());
				seq.Append(
				    HOTween.To(
				        backgroundSprite,
				        0.15f,
				        new TweenParms().Prop("alpha", alpha).Ease(EaseType.EaseInOutSine)
				    )
				);
				seq.Play();
			} else {
				backgroundSprite.alpha = alpha;
			}
		}
	}
	
	/// <summary>
	/// SystemInfo reports memory in megabytes, and the threshold applies to graphics and system
	/// memory combined. 256 + 512 = 768 is not below 700, so that device allows 4 eyes; 128 + 512 =
	/// 640 allows 2.
	/// </summary>
	int GetDeviceSpecificMaxEyes() {
		if (SystemInfo.graphicsMemorySize + SystemInfo.systemMemorySize < 700) {
			return maxFacesLow*2;
		} else {
			return maxFacesMedium*2;
		}
	}
	
	int GetDeviceSpecificMaxMouths() {
		if (SystemInfo.graphicsMemorySize + SystemInfo.systemMemorySize < 700) {
			return maxFacesLow;
		} else {
			return maxFacesMedium;
		}
	}

    /// <summary>
    /// Alternates between the two stamp objects, deciding which is current by its GameObject name.
    /// </summary>
    public void SwitchCurrentStamp()
    {
        if (currentStamp.gameObject.name == "Stamp1")
        {
            currentStamp = stamp2;
        } else {
            currentStamp = stamp1;
        }
    }

    /// <summary>
    /// Disables the stamp that is not current, and only when the current one has a collider.
    /// </summary>
    public void DisablePreviousStamp()
    {
        if (currentStamp != null && currentStamp.currentCollider != null && currentStamp.gameObject != null)
        {
            if (currentStamp.gameObject.name == "Stamp1")
            {
                stamp2.Disable();
            }
            else
            {
                stamp1.Disable();
            }
        }
    }

    /// <summary>
    /// Copies the part's current paint texture into the undo buffer of matching width. The buffer
    /// is first cleared to transparent, so nothing from an earlier save remains. Leaves no render
    /// texture active afterwards.
    /// </summary>
    public void SavePreviousStampTexture(string bodyPart)
    {
        RenderTexture renderTexture = GameObject.Find(bodyPart).renderer.material.GetTexture("_Current") as RenderTexture;
        RenderTexture.active = null;

        if (renderTexture.width == previousStampTexture.width)
            Graphics.SetRenderTarget(previousStampTexture);
        else
            Graphics.SetRenderTarget(previousStampTextureSmall);

        GL.PushMatrix();
        // The pixel matrix uses bottom = height and top = 0, so y runs downward and the full-size
        // rect covers the whole target.
        GL.LoadPixelMatrix(0, renderTexture.width, renderTexture.height, 0);
        GL.Clear(false, true, new Color(0,0,0,0));
        Graphics.DrawTexture(new Rect(0, 0, renderTexture.width, renderTexture.height), renderTexture, new Material(Shader.Find("Custom/SimpleShader")));
        GL.PopMatrix();

        RenderTexture.active = null;
    }

    /// <summary>
    /// Draws the saved buffer back over the part's paint texture using the full source rect and no
    /// borders. It does not clear the target first.
    /// </summary>
    public void RestorePreviousStampTexture(string bodyPart)
    {
        RenderTexture.active = null;
        RenderTexture renderTexture = GameObject.Find(bodyPart).renderer.material.GetTexture("_Current") as RenderTexture;

        Graphics.SetRenderTarget(renderTexture);
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, renderTexture.width, renderTexture.height, 0);
        RenderTexture previousTexture;

        // The buffer is picked by width just as in SavePreviousStampTexture, so save and restore
        // for a part always use the same buffer.
        if (renderTexture.width == previousStampTexture.width)
            previousTexture = previousStampTexture;
        else
            previousTexture = previousStampTextureSmall;

        Graphics.DrawTexture(new Rect(0, 0, renderTexture.width, renderTexture.height), previousTexture, new Rect(0, 0, 1, 1),
            0, 0, 0, 0, new Material(Shader.Find("Custom/SimpleShader")));
        GL.PopMatrix();

        RenderTexture.active = null;
    }

    /// <summary>
    /// Clears both undo buffers to transparent, so a restore that follows draws nothing from an
    /// earlier stamp.
    /// </summary>
    public void ClearPreviousStampTextures()
    {
        Graphics.SetRenderTarget(previousStampTextureSmall);
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, previousStampTextureSmall.width, previousStampTextureSmall.height, 0);
        GL.Clear(false, true, new Color(0, 0, 0, 0));
        GL.PopMatrix();

        Graphics.SetRenderTarget(previousStampTexture);
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, previousStampTexture.width, previousStampTexture.height, 0);
        GL.Clear(false, true, new Color(0, 0, 0, 0));
        GL.PopMatrix();

        RenderTexture.active = null;
    }
    
    /// <summary>
    /// First step of leaving the editor: slide the box out, then call LoadStartMenu once its
    /// animation has finished. Update checks for these invoke names to avoid starting the exit
    /// twice.
    /// </summary>
    public void BackToStartMenu() {
        AnimateBox box = GameObject.Find("root_box").GetComponent<AnimateBox>();
        box.SlideOut(false);
        Invoke("LoadStartMenu", box.AnimationLength());
    }

    /// <summary>
    /// Fades to white, then loads the next scene after 1 s.
    /// </summary>
    void LoadStartMenu() {
        GameObject.Find("WhitePlane").renderer.enabled = true;
        GameObject.Find("WhitePlane").GetComponent<FadeIn>().FadeToWhite();
        Invoke("ActuallyLoadStartMenu", 1f);
    }

    /// <summary>
    /// Atlases and render textures are released before the scene changes. The empty scene is loaded
    /// here, not the menu scene directly.
    /// </summary>
    void ActuallyLoadStartMenu() {
        UnloadAtlases();
        UnloadRenderTextures();
        Application.LoadLevel("EmptySceneBeforeMenu");
    }

    void DisableMenusForState(GameState nextGameState, MenuState nextMenuState)
    {
        // Works out which panels stay active by including those of both the current and the next
        // state and menu, so outgoing and incoming slides are both visible. Example: head with
        // Faceparts to arm with Paint keeps the head panel, chest panel, backdrop, face-stamps
        // paper and colour picker, and hides the rest. On startup, when both states are
        // EditCharacter, the stamp and face-part atlases are unloaded.
        List<GameObject> panelsToActivate = new List<GameObject>();
	    
	    //check for startup
	    if (Game.gameState == GameState.EditCharacter && nextGameState == GameState.EditCharacter) {
	        LoadStampAtlas1(false);
			LoadFacePartsAtlas(false);
		}
		
		//load delayed atlases where needed
        if (nextGameState == GameState.EditCharacter) {
            // The back button's panel component is on only for zoomed targets. Entering any zoomed
            // state also loads the delayed face-parts texture and the second stamp atlas.
            buttonBack.enabled = false;
        } else {
            buttonBack.enabled = true;
			LoadDelayedAtlases();
        }
		
	    if (Game.gameState == GameState.EditCharacter || nextGameState == GameState.EditCharacter)
        {
            // From here, a panel is kept whenever the current or the next state needs it. Every
            // zoomed state also keeps the backdrop.
            panelsToActivate.Add(panelEditCharacter);
        }

        if (Game.gameState == GameState.ZoomedInBody || nextGameState == GameState.ZoomedInBody)
        {
            panelsToActivate.Add(panelZoomedInChest);
            panelsToActivate.Add(panelBackDrop);
        }

        if (Game.gameState == GameState.ZoomedInHead || nextGameState == GameState.ZoomedInHead)
        {
            panelsToActivate.Add(panelZoomedInHead);
            panelsToActivate.Add(panelBackDrop);
        }

        if (Game.gameState == GameState.ZoomedInLeftArm || nextGameState == GameState.ZoomedInLeftArm)
        {
            panelsToActivate.Add(panelZoomedInChest);
            panelsToActivate.Add(panelBackDrop);
        }

        if (Game.gameState == GameState.ZoomedInRightArm || nextGameState == GameState.ZoomedInRightArm)
        {
            panelsToActivate.Add(panelZoomedInChest);
            panelsToActivate.Add(panelBackDrop);
        }

        if (Game.gameState == GameState.ZoomedInLegs || nextGameState == GameState.ZoomedInLegs)
        {
            panelsToActivate.Add(panelZoomedInChest);
            panelsToActivate.Add(panelBackDrop);
        }
        
        // These three blocks apply only when the menu stays the same. Each loads the atlas that
        // menu shows and unloads the other, and Paint unloads both.
        if (Game.menuState == MenuState.Faceparts && nextMenuState == MenuState.Faceparts) {
			LoadFacePartsAtlas(true);
            LoadStampAtlas1(false);
		}
		
		if (Game.menuState == MenuState.Stamps && nextMenuState == MenuState.Stamps) {
			LoadFacePartsAtlas(false);
            LoadStampAtlas1(true);
		}
		
		if (Game.menuState == MenuState.Paint && nextMenuState == MenuState.Paint) {
			LoadFacePartsAtlas(false);
			LoadStampAtlas1(false);
		}
		
		// When switching menus, the atlas of a menu on either side is loaded, so the outgoing
		// paper keeps its sprites while it slides away.
		if (Game.menuState == MenuState.Faceparts || nextMenuState == MenuState.Faceparts)
        {
            LoadFacePartsAtlas(true);
			panelsToActivate.Add(panelFaceStamps);
            panelsToActivate.Add(panelBackDrop);
		}

        if (Game.menuState == MenuState.Stamps || nextMenuState == MenuState.Stamps)
        {
            LoadStampAtlas1(true);
			panelsToActivate.Add(panelStamps);
			panelsToActivate.Add(panelColorWheel);
            panelsToActivate.Add(panelBackDrop);
        }

        if (Game.menuState == MenuState.Paint || nextMenuState == MenuState.Paint)
        {
			panelsToActivate.Add(panelColorPicker);
			panelsToActivate.Add(panelBackDrop);
        }

        // Activates only the panels that are inactive, so panels already visible are left as they
        // are.
        for (int i = 0; i < panelsToActivate.Count; i++)
        {
            if (!panelsToActivate[i].active)
            {
                panelsToActivate[i].SetActive(true);
            }
        }
        
        // Hides every known panel that neither the old nor the new state needs.
        for (int j = 0; j < itemsToDeactivate.Count; j++)
        {
            if (!panelsToActivate.Contains(itemsToDeactivate[j])) {
                itemsToDeactivate[j].SetActive(false);
            }
        }
	}

    /// <summary>
    /// Full-size atlases are used only when a screen side exceeds 1300 pixels and system memory
    /// exceeds 700 MB. For example, 2048x1536 with 1024 MB gets full size, the same screen with 512
    /// MB gets the _Small set, and 1136x640 always gets _Small.
    /// </summary>
    void PrepareToLoadGUIAtlases() {
		// Any path chosen here must keep at least three '/' segments, because the Load methods
		// read segment index 2.
		if ((Screen.height > 1300) || ((Screen.width > 1300))) {
            if (SystemInfo.systemMemorySize > 700) {
                guiPanelAtlasName = "Textures/GUI/GUI_Panel";
                guiPanelNoAlphaAtlasName = "Textures/GUI/GUI_Panel_NoAlpha";
                stampsAtlasName1 = "Textures/Stamps/StampAtlas1";
                stampsAtlasName2 = "Textures/Stamps/StampAtlas2";
                facePartsAtlasName = "Textures/GUI/FacePartsAtlas";
                facePartsMenuTextureName = "Textures/ToolTab_FaceParts";
            } else {
                guiPanelAtlasName = "Textures/GUI/GUI_Panel_Small";
                guiPanelNoAlphaAtlasName = "Textures/GUI/GUI_Panel_NoAlpha_Small";
                stampsAtlasName1 = "Textures/Stamps_Small/StampAtlas1_Small";
                stampsAtlasName2 = "Textures/Stamps_Small/StampAtlas2_Small";
                facePartsAtlasName = "Textures/GUI/FacePartsAtlas_Small";
                facePartsMenuTextureName = "Textures/ToolTab_FaceParts_Small";
            }
        } else {
            guiPanelAtlasName = "Textures/GUI/GUI_Panel_Small";
            guiPanelNoAlphaAtlasName = "Textures/GUI/GUI_Panel_NoAlpha_Small";
            stampsAtlasName1 = "Textures/Stamps_Small/StampAtlas1_Small";
            stampsAtlasName2 = "Textures/Stamps_Small/StampAtlas2_Small";
            facePartsAtlasName = "Textures/GUI/FacePartsAtlas_Small";
            facePartsMenuTextureName = "Textures/ToolTab_FaceParts_Small";
        }
	}
    
    /// <summary>
    /// With load set, compares the replacement's name with the last path segment, for example
    /// "GUI_Panel" from "Textures/GUI/GUI_Panel". On a mismatch it unloads the old atlas's texture
    /// and material, unless it is the empty atlas, then loads the new one. Without load, it swaps
    /// in the empty atlas and unloads the old assets.
    /// </summary>
    void LoadGUIAtlas(bool load) {
        if (load) {
            // The empty atlas is assigned before the unload so that widgets never point at an
            // atlas whose texture is gone.
            if (guiPanelAtlas.replacement.name != guiPanelAtlasName.Split('/')[2]) {
                if (guiPanelAtlas.replacement != emptyAtlas) {
                    UIAtlas atlas = guiPanelAtlas.replacement;
                    guiPanelAtlas.replacement = emptyAtlas;
                    Resources.UnloadAsset(atlas.spriteMaterial.mainTexture);
                    Resources.UnloadAsset(atlas.spriteMaterial);
                }
                guiPanelAtlas.replacement = Resources.Load(guiPanelAtlasName, typeof(UIAtlas)) as UIAtlas;
            } else {
            }
        } else {
            // Unloading an empty replacement is skipped, so calling this twice is harmless.
            if (guiPanelAtlas.replacement != emptyAtlas) {
                UIAtlas atlas = guiPanelAtlas.replacement;
                guiPanelAtlas.replacement = emptyAtlas;
                Resources.UnloadAsset(atlas.spriteMaterial.mainTexture);
                Resources.UnloadAsset(atlas.spriteMaterial);
            }
        }
    }
    
    /// <summary>
    /// Same load and unload rules as LoadGUIAtlas, for the no-alpha GUI atlas. It is public and
    /// first called from Start, one frame after the main GUI atlas.
    /// </summary>
    public void LoadGUIAtlasNoAlpha(bool load) {
        if (load) {
            if (guiPanelNoAlphaAtlas.replacement.name != guiPanelNoAlphaAtlasName.Split('/')[2]) {
                if (guiPanelNoAlphaAtlas.replacement != emptyAtlas) {
                    UIAtlas atlas = guiPanelNoAlphaAtlas.replacement;
                    guiPanelNoAlphaAtlas.replacement = emptyAtlas;
                    Resources.UnloadAsset(atlas.spriteMaterial.mainTexture);
                    Resources.UnloadAsset(atlas.spriteMaterial);
                }
                guiPanelNoAlphaAtlas.replacement = Resources.Load(guiPanelNoAlphaAtlasName, typeof(UIAtlas)) as UIAtlas;
            } else {
            }
        } else {
            if (guiPanelNoAlphaAtlas.replacement != emptyAtlas) {
                UIAtlas atlas = guiPanelNoAlphaAtlas.replacement;
                guiPanelNoAlphaAtlas.replacement = emptyAtlas;
                Resources.UnloadAsset(atlas.spriteMaterial.mainTexture);
                Resources.UnloadAsset(atlas.spriteMaterial);
            }
        }
    }
    
    /// <summary>
    /// With load set, assigns the stamp atlas when the name differs, and never unloads on that
    /// path. Without load, it swaps in the empty atlas and unloads the previous texture and
    /// material.
    /// </summary>
    void LoadStampAtlas1(bool load) {
        if (load) {
            if (stampsAtlas1.replacement.name != stampsAtlasName1.Split('/')[2]) {
                stampsAtlas1.replacement = Resources.Load(stampsAtlasName1, typeof(UIAtlas)) as UIAtlas;
            } else {
            }
        } else {
            if (stampsAtlas1.replacement != emptyAtlas) {
                UIAtlas atlas = stampsAtlas1.replacement;
                stampsAtlas1.replacement = emptyAtlas;
                Resources.UnloadAsset(atlas.spriteMaterial.mainTexture);
                Resources.UnloadAsset(atlas.spriteMaterial);
            }
        }
    }

    /// <summary>
    /// Same rules as LoadStampAtlas1, for the second stamp atlas. It is reached through
    /// LoadDelayedAtlases whenever a zoomed state is entered.
    /// </summary>
    public void LoadStampAtlas2(bool load) {
        if (load) {
            if (stampsAtlas2.replacement.name != stampsAtlasName2.Split('/')[2]) {
                stampsAtlas2.replacement = Resources.Load(stampsAtlasName2, typeof(UIAtlas)) as UIAtlas;
            } else {
            }
        } else {
            if (stampsAtlas2.replacement != emptyAtlas) {
                UIAtlas atlas = stampsAtlas2.replacement;
                stampsAtlas2.replacement = emptyAtlas;
                Resources.UnloadAsset(atlas.spriteMaterial.mainTexture);
                Resources.UnloadAsset(atlas.spriteMaterial);
            }
        }
    }
    
    /// <summary>
    /// Same rules as LoadStampAtlas1, for the face-parts atlas. DisableMenusForState calls it with
    /// load set whenever Faceparts is the current or next menu.
    /// </summary>
    void LoadFacePartsAtlas(bool load) {
        if (load) {
            if (facePartsAtlas.replacement.name != facePartsAtlasName.Split('/')[2]) {
                facePartsAtlas.replacement = Resources.Load(facePartsAtlasName, typeof(UIAtlas)) as UIAtlas;
            } else {
            }
        } else {
            if (facePartsAtlas.replacement != emptyAtlas) {
                UIAtlas atlas = facePartsAtlas.replacement;
                facePartsAtlas.replacement = emptyAtlas;
                Resources.UnloadAsset(atlas.spriteMaterial.mainTexture);
                Resources.UnloadAsset(atlas.spriteMaterial);
            }
        }
    }

    /// <summary>
    /// Returns the reference atlases and the face-parts menu texture to their reset values when the
    /// application quits.
    /// </summary>
    void OnApplicationQuit() {
        ResetAtlases();
    }

    /// <summary>
    /// The current replacements are captured before ResetAtlases overwrites them. Otherwise the
    /// assets to unload would no longer be reachable, and unloading through the replaced values
    /// would only touch the empty atlas.
    /// </summary>
    void UnloadAtlases() {
        UIAtlas tempGuiPanelAtlas = guiPanelAtlas.replacement;
        UIAtlas tempGuiPanelNoAlphaAtlas = guiPanelNoAlphaAtlas.replacement;
        UIAtlas tempStampsAtlas1 = stampsAtlas1.replacement;
        UIAtlas tempStampsAtlas2 = stampsAtlas2.replacement;
        UIAtlas tempFacePartsAtlas = facePartsAtlas.replacement;

        // After this call the references point at the small GUI atlas or the empty atlas, so no
        // widget still uses the assets unloaded below.
        ResetAtlases();

        if (tempGuiPanelAtlas != emptyAtlas) {
            Resources.UnloadAsset(tempGuiPanelAtlas.spriteMaterial.mainTexture);
            Resources.UnloadAsset(tempGuiPanelAtlas.spriteMaterial);
        }
        if (tempGuiPanelNoAlphaAtlas != emptyAtlas) {
            Resources.UnloadAsset(tempGuiPanelNoAlphaAtlas.spriteMaterial.mainTexture);
            Resources.UnloadAsset(tempGuiPanelNoAlphaAtlas.spriteMaterial);
        }
        if (tempStampsAtlas1 != emptyAtlas) {
            Resources.UnloadAsset(tempStampsAtlas1.spriteMaterial.mainTexture);
            Resources.UnloadAsset(tempStampsAtlas1.spriteMaterial);
        }
        if (tempStampsAtlas2 != emptyAtlas) {
            Resources.UnloadAsset(tempStampsAtlas2.spriteMaterial.mainTexture);
            Resources.UnloadAsset(tempStampsAtlas2.spriteMaterial);
        }
        if (tempFacePartsAtlas != emptyAtlas) {
            Resources.UnloadAsset(tempFacePartsAtlas.spriteMaterial.mainTexture);
            Resources.UnloadAsset(tempFacePartsAtlas.spriteMaterial);
        }
    }

    /// <summary>
    /// The GUI atlas goes back to its small version, and every other reference points at the empty
    /// atlas. The face-parts tab texture is cleared so LoadDelayedAtlases will load it again.
    /// </summary>
    void ResetAtlases() {
        if (guiPanelAtlas.replacement.name != "Textures/GUI/GUI_Panel_Small") {
            guiPanelAtlas.replacement = Resources.Load("Textures/GUI/GUI_Panel_Small", typeof(UIAtlas)) as UIAtlas;
        }
        guiPanelNoAlphaAtlas.replacement = emptyAtlas;
        stampsAtlas1.replacement = emptyAtlas;
        stampsAtlas2.replacement = emptyAtlas;
        facePartsAtlas.replacement = emptyAtlas;

        // Setting the texture to null is what makes the null check in LoadDelayedAtlases reload it
        // next time.
        facePartsMenuMaterial.SetTexture("_MainTex", null);
    }

    /// <summary>
    /// Frees the six body-part paint textures and both undo buffers by discarding their contents,
    /// releasing the GPU memory and destroying the objects. Called only on the way to the next
    /// scene, after which nothing may draw into them.
    /// </summary>
    void UnloadRenderTextures()
    {
        RenderTexture head = GameObject.Find("Head").renderer.material.GetTexture("_Current") as RenderTexture;
        RenderTexture body = GameObject.Find("Body").renderer.material.GetTexture("_Current") as RenderTexture;
        RenderTexture legL = GameObject.Find("LegL").renderer.material.GetTexture("_Current") as RenderTexture;
        RenderTexture legR = GameObject.Find("LegR").renderer.material.GetTexture("_Current") as RenderTexture;
        RenderTexture armL = GameObject.Find("ArmL").renderer.material.GetTexture("_Current") as RenderTexture;
        RenderTexture armR = GameObject.Find("ArmR").renderer.material.GetTexture("_Current") as RenderTexture;

        head.DiscardContents();
        body.DiscardContents();
        legL.DiscardContents();
        legR.DiscardContents();
        armL.DiscardContents();
        armR.DiscardContents();

        head.Release();
        body.Release();
        legL.Release();
        legR.Release();
        armL.Release();
        armR.Release();

        Destroy(head);
        Destroy(body);
        Destroy(legL);
        Destroy(legR);
        Destroy(armL);
        Destroy(armR);

        // The undo buffers were created in Start by this class, so they are torn down here the
        // same way.
        previousStampTexture.DiscardContents();
        previousStampTextureSmall.DiscardContents();

        previousStampTexture.Release();
        previousStampTextureSmall.Release();

        Destroy(previousStampTexture);
        Destroy(previousStampTextureSmall);
    }
}
