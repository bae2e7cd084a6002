// Stand-in for NGUI's UIWidget, UISprite, UIPanel, UIAtlas and UIAnchor (headless: nothing is drawn).
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UISprite : UIWidget {
	public UIAtlas atlas;
	public string spriteName;
}

/// Holds the widgets under it; clipRange is the visible region (centre x, y and size z, w) in its own space.
public class UIPanel : MonoBehaviour {
	public float alpha = 1f;
	public Vector4 clipRange;
}

/// A sprite atlas; a reference atlas hands on to its replacement.
public class UIAtlas : MonoBehaviour {
	public UIAtlas replacement;
	Material mMaterial;

	public Material spriteMaterial {
		get { return replacement != null ? replacement.spriteMaterial : mMaterial; }
		set {
			if (replacement != null) replacement.spriteMaterial = value;
			else mMaterial = value;
		}
	}
}

/// Keeps its object at a side of the screen, moved by relativeOffset (fractions of the screen), as its camera sees it.
public class UIAnchor : MonoBehaviour {
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }
	static readonly float[] sideX = { 0f, 0f, 0f, 0.5f, 1f, 1f, 1f, 0.5f, 0.5f }, sideY = { 0f, 0.5f, 1f, 1f, 1f, 0.5f, 0f, 0f, 0.5f };
	public Camera uiCamera;
	public Side side = Side.Center;
	public Vector2 relativeOffset = Vector2.zero;

	void Start() {
		if (uiCamera != null) return;
		foreach (Camera cam in FindObjectsOfType<Camera>()) {
			if ((cam.cullingMask & (1 << gameObject.layer)) != 0) {
				uiCamera = cam;
				break;
			}
		}
	}

	void Update() {
		if (uiCamera == null) return;
		Vector3 point = new Vector3((sideX[(int)side] + relativeOffset.x) * Screen.width, (sideY[(int)side] + relativeOffset.y) * Screen.height, 0f);
		Ray ray = uiCamera.ScreenPointToRay(point);
		float distance;
		if (new Plane(uiCamera.transform.forward, transform.position).Raycast(ray, out distance)) transform.position = ray.GetPoint(distance);
	}
}
