// Stand-in for FingerGestures' event types: fingers, gestures and their phases (headless).
using UnityEngine;

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public class Finger {
	public int Index;
}

public class FingerEvent {
	public Finger Finger;
}
public class FingerDownEvent : FingerEvent { }
public class FingerUpEvent : FingerEvent { }

public class Gesture {
	public Vector2 Position;
	public Vector2 StartPosition;
}
public class TapGesture : Gesture { }
public class LongPressGesture : Gesture { }

public class ContinuousGesture : Gesture {
	public ContinuousGesturePhase Phase;
}
public class DragGesture : ContinuousGesture {
	/// Movement since the last event (since the finger went down for Started).
	public Vector2 DeltaMove;
}
public class PinchGesture : ContinuousGesture {
	/// Change of the distance between the two fingers since the last event, in pixels.
	public float Delta;
}
public class TwistGesture : ContinuousGesture {
	/// Change of the angle between the two fingers since the last event, in degrees (counter-clockwise positive).
	public float DeltaRotation;
}
