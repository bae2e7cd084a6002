using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// All state is static, so only one instance should exist. SelectColor and CenterSelectedColor rely
/// on Awake and Start having run.
/// </summary>
public class ColorPickerMain : MonoBehaviour {

    public static GameObject selectedColorObj = null;
	private static GameObject[] colorShadow;
	private static int oldShadowId = 0;
	private static Transform myTrans;
	private static Vector3[] orgScale;
	private static UserInteraction userInteractionScript;
	private static int selectedArm;
	private static float orgClippingCenterX;
	private static GameObject panelColorPicker;
	private static GameObject checkMarkBlack;
	private static GameObject checkMarkWhite;
	
	void Awake() {
		myTrans = this.transform;
		
		//Find the colorShadow objects
		colorShadow = new GameObject[3];
		orgScale = new Vector3[colorShadow.Length];
		
		for(int i = 1; i < 4; i++) {
			// Expects ColorShadow_1 to ColorShadow_3 in the scene, stored at indices 0 to 2.
			colorShadow[i-1] = GameObject.Find("ColorShadow_" + i);
			colorShadow[i-1].SetActive(false);
			orgScale[i-1] = colorShadow[i-1].transform.localScale;
		}

		userInteractionScript = GameObject.Find("UI").GetComponent<UserInteraction>();

		panelColorPicker = GameObject.Find("Panel_ColorPicker");
	}

	// Use this for initialization
	void Start () {
		
		checkMarkBlack = GameObject.Find("Check_Black");
		checkMarkWhite = GameObject.Find("Check_White");

		UIPanel draggablePanel = GameObject.Find("Panel_DraggableColorPicker").GetComponent<UIPanel>();
		// Base clip centre used by CenterSelectedColor.
		orgClippingCenterX = draggablePanel.clipRange.x + 20;
		
		//Select blue as default
		// we start in arm 6 when start to appear in the middle
        selectedColorObj = GameObject.Find("ColorArm_6").transform.FindChild("ColorPickerButton_2").gameObject;

		// Here the previous selection is the same button, so the reset tween below simply settles
		// it at scale 1.
		SelectColor(selectedColorObj);
		
		// Change colors according to palette
		UISprite[] sprites = this.gameObject.GetComponentsInChildren<UISprite>();
		foreach(UISprite sprite in sprites) {
			if(sprite.name.Contains("Background")){
				sprite.color += userInteractionScript.colorModifier;
			}
		}
	}

	public static void SelectColor(GameObject selection) {
        // The parent is named like "ColorArm_6". Its suffix is the arm index that
        // CenterSelectedColor scrolls to.
        selectedArm = int.Parse(selection.transform.parent.name.Split('_')[1]);
        Color color = selection.transform.FindChild("Background").GetComponent<UISprite>().color;

        userInteractionScript.SetColorFromPaletteA(color);

        //put old color back to place
        colorShadow[oldShadowId].transform.parent = myTrans;
        colorShadow[oldShadowId].SetActive(false);

        // Selected
        HOTween.To(selectedColorObj.transform, 0.5f, new TweenParms().Prop("localScale", new Vector3 (1f, 1f, 1f), false).Ease(EaseType.EaseOutQuint));
        selectedColorObj = selection;

        //set the selected color
        int i = int.Parse(selectedColorObj.name.Split('_')[1]) - 1;
        oldShadowId = i;
        //Update shadow
        colorShadow[i].transform.localScale = orgScale[i];
        
        // Dark colors, with a channel sum below 0.2, get the white mark and others get the black
        // one. No fade happens when the right mark is already on this button.
        if(color.r + color.g + color.b < 0.2f){
			//Check which one to fade in
        	//Update check mark position to new object
                if (checkMarkWhite.transform.parent != selectedColorObj.transform) {
				    FadeInCheckMark(checkMarkWhite);
			    }
		} else {
			//Update check mark position to new object
                if (checkMarkBlack.transform.parent != selectedColorObj.transform) {
				    FadeInCheckMark(checkMarkBlack);
			    }
		}
	}

	static void FadeInCheckMark(GameObject checkMark) {
		//Reset the other check mark
		checkMarkBlack.transform.parent = null;
		checkMarkWhite.transform.parent = null;
		checkMarkBlack.transform.localScale = Vector3.zero;
		checkMarkWhite.transform.localScale = Vector3.zero;
		checkMarkBlack.SetActive(false);
		checkMarkWhite.SetActive(false);
		
		checkMark.transform.parent = selectedColorObj.transform;
		//find top left
		float newX = selectedColorObj.transform.position.x - (selectedColorObj.collider.bounds.size.x * 0.5f);
		float newY = selectedColorObj.transform.position.y - (selectedColorObj.collider.bounds.size.y * 0.5f);
		float newZ = selectedColorObj.transform.position.z;
		checkMark.transform.position = new Vector3(newX, newY, newZ);
		checkMark.transform.localPosition = new Vector3(checkMark.transform.localPosition.x + 55, checkMark.transform.localPosition.y + 50, checkMark.transform.localPosition.z);
		checkMark.SetActive(true);
		
		Sequence checkMarkAnimation = new Sequence( new SequenceParms());
		// Grows from the zero scale set above to 280 in 0.25 s.
		checkMarkAnimation.Append( HOTween.To( checkMark.transform, 0.25f, new TweenParms().Prop("localScale", new Vector3(280, 280, 1), false).Ease(EaseType.EaseOutBack)));
		checkMarkAnimation.Play();
	}
	
	public static void CenterSelectedColor(){
		// Sets the draggable panel to its correct position (when search and stickers)
		// This has to be done since we disable the color picker when we search & sticker unlike the indoor stuff
		bool active = panelColorPicker.active;
		if(!active){
			panelColorPicker.active = true;
		}
		
		UIPanel draggablePanel = GameObject.Find("Panel_DraggableColorPicker").GetComponent<UIPanel>();
		float orgSize = 230;
		float xDist = 0;
		// Aspect around 1.5 adds half a button (115); aspect above 1.6 adds a full 230.
		float screenAspect = (float)Screen.height/(float)Screen.width;
		if(screenAspect > 1.4 && screenAspect < 1.6){
			xDist = orgSize/2;
		}
		if(screenAspect > 1.6){
			xDist = orgSize;
		}
		
		//if left part
		if(selectedArm < 3){
			xDist = orgSize * (3-selectedArm);
		}
		//if right part
		if(selectedArm > 16){
			xDist = orgSize * (16-selectedArm) + (xDist*2.0f); // xDist is multiplied since it has to take into account the compensation made above
			if(screenAspect < 1.4){
				xDist += 56;
			}
		}
		
		// Arm 6 at aspect 1.5 gives base + 3*230 + 115 = base + 805.
		float clipCenterX = orgClippingCenterX + ((selectedArm-3) * orgSize) + xDist;
		draggablePanel.clipRange = new Vector4(clipCenterX, 0, draggablePanel.clipRange.z, 2048);
		// The panel moves opposite to the clip centre so the content stays under the visible
		// window.
		draggablePanel.transform.localPosition = new Vector3(-clipCenterX, draggablePanel.transform.localPosition.y, draggablePanel.transform.localPosition.z);
		panelColorPicker.active = active;
	}

}
