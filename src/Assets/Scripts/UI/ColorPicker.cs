/*
 * Both a tap and a long press select this button through ColorPickerMain.SelectColor.
 */
using UnityEngine;

public class ColorPicker : MonoBehaviour {

	public void Tap(TFTapEvent touchEvent) {
		ColorPickerMain.SelectColor(this.gameObject);
	}

	public void LongPress(TFLongPressEvent touchEvent) {
		ColorPickerMain.SelectColor(this.gameObject);
	}
}
