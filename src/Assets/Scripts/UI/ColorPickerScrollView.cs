/*
 * Gives TFScrollView its own type for the colour picker without adding any behaviour.
 */
using UnityEngine;

public class ColorPickerScrollView : TFScrollView {
}
