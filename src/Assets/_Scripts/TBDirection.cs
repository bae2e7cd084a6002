/// <summary>
/// Two enums, one for a horizontal direction and one for which of four corners to start from.
/// </summary>
public enum TBDirection {
	LeftToRight,
	RightToLeft
}

public enum TBStartingPoint {
	TopLeft,
	TopRight,
	BottomLeft,
	BottomRight
}
