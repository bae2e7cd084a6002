/*
 * Renders the object's camera once into a new screen-sized RenderTexture with a 24-bit depth
 * buffer, then returns it.
 */
using UnityEngine;

public class ScreenShotCamera : MonoBehaviour {
	public RenderTexture ReturnScreenshot() {
		RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
		camera.targetTexture = rt;
		camera.Render();
		camera.targetTexture = null;
		return rt;
	}
}
