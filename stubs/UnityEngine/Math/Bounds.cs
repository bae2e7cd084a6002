// Stand-in for UnityEngine's Bounds (headless engine stand-in).
namespace UnityEngine {
	// An axis-aligned box.
	public struct Bounds {
		/// <summary>
		/// This stub does not override ToString, so printing a Bounds gives only its type name,
		/// whereas Unity's Bounds prints its center and extents.
		/// </summary>
		Vector3 centerValue;
		Vector3 extentsValue;

		public Bounds(Vector3 center, Vector3 size) { centerValue = center; extentsValue = size * 0.5f; }

		public Vector3 center { get { return centerValue; } set { centerValue = value; } }
		public Vector3 extents { get { return extentsValue; } set { extentsValue = value; } }
		public Vector3 size { get { return extentsValue * 2f; } set { extentsValue = value * 0.5f; } }
		public Vector3 min { get { return centerValue - extentsValue; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return centerValue + extentsValue; } set { SetMinMax(min, value); } }

		void SetMinMax(Vector3 lo, Vector3 hi) {
			extentsValue = (hi - lo) * 0.5f;
			centerValue = lo + extentsValue;
		}

		public void Encapsulate(Vector3 point) { SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point)); }

		public void Encapsulate(Bounds bounds) {
			Encapsulate(bounds.centerValue - bounds.extentsValue);
			Encapsulate(bounds.centerValue + bounds.extentsValue);
		}
	}
}
