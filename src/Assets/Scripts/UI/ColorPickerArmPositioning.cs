/*
 * Places the arm from the number after the first underscore in its name: arms sit 0.8 background
 * widths apart, counted from minus half the screen width.
 */
using UnityEngine;

public class ColorPickerArmPositioning : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		float bgSpriteWidth =  transform.FindChild("Background").localScale.x;
		float offset = bgSpriteWidth * (-0.2f);
		transform.localPosition = new Vector3((int.Parse(this.name.Split('_')[1]) * (bgSpriteWidth + offset)) - Screen.width * 0.5f, transform.localPosition.y, 0f);
	}
}
