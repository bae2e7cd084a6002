// Stand-in for what Unity's old compiler let through: FaceStampPaint reads .renderer on an element of the ArrayList FaceStamps.faceStamps, which holds GameObjects.
namespace UnityEngine {
	public static class ObjectExtensions {
		extension(object o) {
			public Renderer renderer { get { return ((GameObject)o).renderer; } }
		}
	}
}
