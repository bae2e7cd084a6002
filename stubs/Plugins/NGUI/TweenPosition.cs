// Stand-in for NGUI's TweenPosition (headless): while enabled, moves localPosition from→to over duration, then disables itself.
using UnityEngine;

public class TweenPosition : MonoBehaviour {
	public Vector3 from, to;
	public float duration = 1f;
	float mFactor;

	void Update() {
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
		transform.localPosition = Vector3.Lerp(from, to, mFactor);
		if (mFactor >= 1f) enabled = false;
	}

	/// Back to the start: factor 0, at from.
	public void Reset() {
		mFactor = 0f;
		transform.localPosition = from;
	}
}
