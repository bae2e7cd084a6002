// Stand-in for the FingerGestures plug-in's input component: turns Input.touches into gesture messages (headless).
using System.Collections.Generic;
using UnityEngine;

public class FingerGestures : MonoBehaviour {
	const float MoveTolerance = 5f, TapMaxDuration = 0.5f, LongPressDuration = 1f, PinchTolerance = 5f, TwistTolerance = 2f;

	/// The object the messages go to; when null, the main camera's object.
	public GameObject target;

	class Track {
		public int id;
		public Vector2 start, pos;
		public float downTime;
		public bool moved, longPressed, up;
	}
	List<Track> fingers = new List<Track>();
	bool multi, dragging, paired, pinching, twisting;
	Vector2 dragLast, pairStart, pairLast;
	float startGap, lastGap, startAngle, lastAngle;

	void Update() {
		GameObject to = target != null ? target : Camera.main != null ? Camera.main.gameObject : null;
		foreach (Touch t in Input.touches) {
			Track f = fingers.Find(x => x.id == t.fingerId);
			if (f == null) {
				f = new Track { id = t.fingerId, start = t.position, downTime = Time.time };
				fingers.Add(f);
				if (fingers.Count > 1) multi = true;
				Send(to, "OnFingerDown", new FingerDownEvent { Finger = new Finger { Index = f.id } });
			}
			f.pos = t.position;
			if (Vector2.Distance(f.pos, f.start) >= MoveTolerance) f.moved = true;
			if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
				f.up = true;
				Send(to, "OnFingerUp", new FingerUpEvent { Finger = new Finger { Index = f.id } });
			}
		}
		if (multi && dragging) {
			dragging = false;
			Send(to, "OnDrag", new DragGesture { Phase = ContinuousGesturePhase.Ended, Position = dragLast, StartPosition = fingers[0].start });
		}
		if (fingers.Count == 1 && !multi) OneFinger(to, fingers[0]);
		else if (fingers.Count >= 2) TwoFingers(to, fingers[0], fingers[1]);
		fingers.RemoveAll(x => x.up);
		if (fingers.Count == 0) multi = dragging = paired = false;
	}

	void OneFinger(GameObject to, Track f) {
		if (!f.moved && !f.longPressed && !f.up && Time.time - f.downTime >= LongPressDuration) {
			f.longPressed = true;
			Send(to, "OnLongPress", new LongPressGesture { Position = f.pos, StartPosition = f.start });
		}
		if (!dragging && f.moved) {
			dragging = true;
			Send(to, "OnDrag", new DragGesture { Phase = ContinuousGesturePhase.Started, Position = f.pos, StartPosition = f.start, DeltaMove = f.pos - f.start });
			dragLast = f.pos;
		} else if (dragging && f.pos != dragLast) {
			Send(to, "OnDrag", new DragGesture { Phase = ContinuousGesturePhase.Updated, Position = f.pos, StartPosition = f.start, DeltaMove = f.pos - dragLast });
			dragLast = f.pos;
		}
		if (!f.up) return;
		if (dragging) Send(to, "OnDrag", new DragGesture { Phase = ContinuousGesturePhase.Ended, Position = f.pos, StartPosition = f.start });
		else if (!f.moved && Time.time - f.downTime <= TapMaxDuration) Send(to, "OnTap", new TapGesture { Position = f.pos, StartPosition = f.start });
	}

	void TwoFingers(GameObject to, Track a, Track b) {
		if (a.up || b.up) {
			EndPair(to);
			return;
		}
		Vector2 mid = (a.pos + b.pos) * 0.5f, d = b.pos - a.pos;
		float gap = d.magnitude, angle = Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg;
		pairLast = mid;
		if (!paired) {
			paired = true;
			pairStart = mid;
			startGap = lastGap = gap;
			startAngle = lastAngle = angle;
		}
		if (!pinching && Mathf.Abs(gap - startGap) >= PinchTolerance) {
			pinching = true;
			Send(to, "OnPinch", new PinchGesture { Phase = ContinuousGesturePhase.Started, Position = mid, StartPosition = pairStart, Delta = gap - startGap });
			lastGap = gap;
		} else if (pinching && Mathf.Abs(gap - lastGap) > 0.01f) {
			Send(to, "OnPinch", new PinchGesture { Phase = ContinuousGesturePhase.Updated, Position = mid, StartPosition = pairStart, Delta = gap - lastGap });
			lastGap = gap;
		}
		if (!twisting && Mathf.Abs(Mathf.DeltaAngle(startAngle, angle)) >= TwistTolerance) {
			twisting = true;
			Send(to, "OnTwist", new TwistGesture { Phase = ContinuousGesturePhase.Started, Position = mid, StartPosition = pairStart, DeltaRotation = Mathf.DeltaAngle(startAngle, angle) });
			lastAngle = angle;
		} else if (twisting && Mathf.Abs(Mathf.DeltaAngle(lastAngle, angle)) > 0.01f) {
			Send(to, "OnTwist", new TwistGesture { Phase = ContinuousGesturePhase.Updated, Position = mid, StartPosition = pairStart, DeltaRotation = Mathf.DeltaAngle(lastAngle, angle) });
			lastAngle = angle;
		}
	}

	void EndPair(GameObject to) {
		if (pinching) Send(to, "OnPinch", new PinchGesture { Phase = ContinuousGesturePhase.Ended, Position = pairLast, StartPosition = pairStart });
		if (twisting) Send(to, "OnTwist", new TwistGesture { Phase = ContinuousGesturePhase.Ended, Position = pairLast, StartPosition = pairStart });
		pinching = twisting = paired = false;
	}

	static void Send(GameObject to, string message, object e) {
		if (to != null) to.SendMessage(message, e, SendMessageOptions.DontRequireReceiver);
	}
}
