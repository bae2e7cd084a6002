// Stand-in for UnityEngine's Bounds (headless engine stand-in).
using System;

namespace UnityEngine {
	// An axis-aligned box.
	public struct Bounds : IEquatable<Bounds> {
		Vector3 m_Center;
		Vector3 m_Extents;

		public Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 extents { get { return m_Extents; } set { m_Extents = value; } }
		public Vector3 size { get { return m_Extents * 2f; } set { m_Extents = value * 0.5f; } }
		public Vector3 min { get { return m_Center - m_Extents; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return m_Center + m_Extents; } set { SetMinMax(min, value); } }

		void SetMinMax(Vector3 lo, Vector3 hi) {
			m_Extents = (hi - lo) * 0.5f;
			m_Center = lo + m_Extents;
		}

		public bool Contains(Vector3 point) {
			Vector3 lo = min, hi = max;
			return point.x >= lo.x && point.x <= hi.x && point.y >= lo.y && point.y <= hi.y && point.z >= lo.z && point.z <= hi.z;
		}

		public void Encapsulate(Vector3 point) { SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point)); }

		public void Encapsulate(Bounds bounds) {
			Encapsulate(bounds.m_Center - bounds.m_Extents);
			Encapsulate(bounds.m_Center + bounds.m_Extents);
		}

		public bool IntersectRay(Ray ray) {
			float distance;
			return IntersectRay(ray, out distance);
		}

		// distance is where the ray enters the box along the ray; negative when it starts inside.
		public bool IntersectRay(Ray ray, out float distance) {
			Vector3 o = ray.origin, d = ray.direction, lo = min, hi = max;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			if (!Slab(o.x, d.x, lo.x, hi.x, ref near, ref far) || !Slab(o.y, d.y, lo.y, hi.y, ref near, ref far) || !Slab(o.z, d.z, lo.z, hi.z, ref near, ref far)) {
				distance = 0f;
				return false;
			}
			distance = near;
			return true;
		}

		static bool Slab(float o, float d, float lo, float hi, ref float near, ref float far) {
			if (Math.Abs(d) < 1e-12f) return o >= lo && o <= hi;
			float t1 = (lo - o) / d, t2 = (hi - o) / d;
			if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
			if (t1 > near) near = t1;
			if (t2 < far) far = t2;
			return near <= far && far >= 0f;
		}

		public static bool operator ==(Bounds a, Bounds b) { return a.m_Center == b.m_Center && a.m_Extents == b.m_Extents; }
		public static bool operator !=(Bounds a, Bounds b) { return !(a == b); }

		public bool Equals(Bounds other) { return m_Center.Equals(other.m_Center) && m_Extents.Equals(other.m_Extents); }
		public override bool Equals(object other) { return other is Bounds b && Equals(b); }
		public override int GetHashCode() { return HashCode.Combine(m_Center, m_Extents); }

		public override string ToString() { return "Center: " + m_Center + ", Extents: " + m_Extents; }
	}
}
