/*
 * An empty subclass, so face-stamp scroll views are their own TFScrollView type.
 */
using UnityEngine;

public class FaceStampScrollView : TFScrollView {

}
