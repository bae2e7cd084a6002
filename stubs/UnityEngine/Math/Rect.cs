// Stand-in for UnityEngine's Rect (headless engine stand-in).
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Rect : IEquatable<Rect> {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public float xMin { get { return x; } set { float max = xMax; x = value; width = max - x; } }
		public float yMin { get { return y; } set { float max = yMax; y = value; height = max - y; } }
		public float xMax { get { return x + width; } set { width = value - x; } }
		public float yMax { get { return y + height; } set { height = value - y; } }

		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }

		public bool Equals(Rect other) { return this == other; }
		public override bool Equals(object other) { return other is Rect r && Equals(r); }
		public override int GetHashCode() { return HashCode.Combine(x, y, width, height); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
		}
	}
}
