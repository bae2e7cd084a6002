// Stand-in for NGUI's UIDraggablePanel (headless): a clipped panel moved by drags, gliding with momentum and springing back within its clip range.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour {
	public Vector3 scale = new Vector3(1f, 0f, 0f);
	public float momentumAmount = 35f;
	public bool restrictWithinPanel = true, disableDragIfFits;
	public Plane mPlane;
	public Vector3 mLastPos, mMomentum;
	public float mScroll;
	public bool mPressed, mShouldMove, mCalculatedBounds;
	Bounds mBounds;
	bool mHeld, mSpring;

	public Transform mTrans { get { return transform; } }
	UIPanel panel { get { return GetComponent<UIPanel>(); } }

	/// The widgets' extent in the panel's space (an NGUI 2 widget's size is its scale).
	public Bounds bounds {
		get {
			if (mCalculatedBounds) return mBounds;
			mCalculatedBounds = true;
			mBounds = new Bounds(Vector3.zero, Vector3.zero);
			bool first = true;
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>()) {
				foreach (Vector3 corner in new[] { new Vector3(-0.5f, -0.5f, 0f), new Vector3(0.5f, 0.5f, 0f) }) {
					Vector3 p = transform.InverseTransformPoint(w.transform.TransformPoint(corner));
					if (first) mBounds = new Bounds(p, Vector3.zero);
					else mBounds.Encapsulate(p);
					first = false;
				}
			}
			return mBounds;
		}
	}

	public bool shouldMove {
		get {
			if (!disableDragIfFits) return true;
			Vector4 clip = panel.clipRange;
			return (scale.x != 0f && bounds.size.x > clip.z) || (scale.y != 0f && bounds.size.y > clip.w);
		}
	}

	public void DisableSpring() { mSpring = false; }

	/// Moves the panel by a world-space offset; the clip range moves back by as much, so the content scrolls in a fixed window.
	public void MoveAbsolute(Vector3 absolute) {
		MoveRelative(transform.InverseTransformPoint(absolute) - transform.InverseTransformPoint(Vector3.zero));
	}

	void MoveRelative(Vector3 relative) {
		transform.localPosition += relative;
		Vector4 clip = panel.clipRange;
		clip.x -= relative.x;
		clip.y -= relative.y;
		panel.clipRange = clip;
	}

	void LateUpdate() {
		if (mPressed) {
			mHeld = true;
			return;
		}
		bool gliding = mMomentum.magnitude > 0.0001f;
		if (gliding) {
			float keep = System.MathF.Pow(0.991f, Time.deltaTime * 1000f);
			MoveAbsolute(mMomentum * ((1f - keep) * 6.64f));
			mMomentum *= keep;
		} else mMomentum = Vector3.zero;
		if (restrictWithinPanel && (mHeld || gliding) && ConstrainOffset().magnitude > 0.001f) {
			mMomentum = Vector3.zero;
			mSpring = true;
		}
		mHeld = false;
		if (!mSpring) return;
		Vector3 offset = ConstrainOffset();
		mSpring = offset.magnitude > 0.001f;
		MoveRelative(mSpring ? offset * (1f - System.MathF.Exp(-13f * Time.deltaTime)) : offset);
	}

	/// How far the content must move so it covers the clip range (or, when smaller, starts at its left or top).
	Vector3 ConstrainOffset() {
		Vector4 clip = panel.clipRange;
		Bounds b = bounds;
		float x = scale.x != 0f ? Constrain(b.min.x, b.max.x, clip.x - clip.z / 2f, clip.x + clip.z / 2f, false) : 0f;
		float y = scale.y != 0f ? Constrain(b.min.y, b.max.y, clip.y - clip.w / 2f, clip.y + clip.w / 2f, true) : 0f;
		return new Vector3(x, y, 0f);
	}

	static float Constrain(float min, float max, float viewMin, float viewMax, bool fromTop) {
		if (max - min < viewMax - viewMin) return fromTop ? viewMax - max : viewMin - min;
		if (min > viewMin) return viewMin - min;
		if (max < viewMax) return viewMax - max;
		return 0f;
	}
}
