// Stand-in for NGUI's UIButtonMessage, UIButtonScale, UIImageButton and UICheckbox (headless).
using UnityEngine;

/// Sends functionName to target (itself when none) with its gameObject, on its trigger.
public class UIButtonMessage : MonoBehaviour {
	public enum Trigger { OnClick, OnPress, OnRelease }
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnPress(bool isPressed) {
		if (enabled && trigger == (isPressed ? Trigger.OnPress : Trigger.OnRelease)) Send();
	}
	void OnClick() {
		if (enabled && trigger == Trigger.OnClick) Send();
	}
	void Send() {
		if (string.IsNullOrEmpty(functionName)) return;
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

/// Scales tweenTarget by pressed while pressed, easing in and out over duration.
public class UIButtonScale : MonoBehaviour {
	public Transform tweenTarget;
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;
	Vector3 mScale, mFrom, mTo;
	float mTime = -1f;
	bool mStarted;

	void Start() {
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mScale = tweenTarget.localScale;
	}
	void OnPress(bool isPressed) {
		if (!enabled) return;
		Start();
		mFrom = tweenTarget.localScale;
		mTo = isPressed ? Vector3.Scale(mScale, pressed) : mScale;
		mTime = 0f;
	}
	void Update() {
		if (mTime < 0f) return;
		mTime += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(mTime / duration) : 1f;
		tweenTarget.localScale = Vector3.Lerp(mFrom, mTo, t * t * (3f - 2f * t));
		if (t >= 1f) mTime = -1f;
	}
	void OnDisable() {
		if (mStarted && tweenTarget != null) tweenTarget.localScale = mScale;
		mTime = -1f;
	}
}

/// Shows pressedSprite on its target sprite while pressed, normalSprite otherwise.
public class UIImageButton : MonoBehaviour {
	public UISprite target;
	public string normalSprite, pressedSprite;

	void Awake() {
		if (target == null) target = GetComponentInChildren<UISprite>();
	}
	void OnPress(bool isPressed) {
		if (enabled && target != null) target.spriteName = isPressed ? pressedSprite : normalSprite;
	}
}

/// A checkbox shown by its checkSprite's alpha; a click toggles it; under a radioButtonRoot, checking one unchecks the others.
public class UICheckbox : MonoBehaviour {
	public UISprite checkSprite;
	public bool startsChecked = true;
	public Transform radioButtonRoot;
	bool mChecked = true, mStarted;

	public bool isChecked {
		get { return mChecked; }
		set { Set(value); }
	}

	void Start() {
		mChecked = !startsChecked;
		mStarted = true;
		Set(startsChecked);
	}
	void OnClick() {
		if (enabled && !(mChecked && radioButtonRoot != null)) isChecked = !mChecked;
	}
	void Set(bool state) {
		if (!mStarted) startsChecked = state;
		else if (mChecked == state) return;
		else if (state && radioButtonRoot != null) {
			foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true)) {
				if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
			}
		}
		mChecked = state;
		if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
	}
}
