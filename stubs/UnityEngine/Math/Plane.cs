// Stand-in for UnityEngine's Plane (headless engine stand-in).

namespace UnityEngine {
	// The points p with Dot(normal, p) + distance == 0.
	public struct Plane {
		Vector3 m_Normal;
		float m_Distance;

		public Plane(Vector3 inNormal, Vector3 inPoint) {
			m_Normal = inNormal.normalized;
			m_Distance = -Vector3.Dot(m_Normal, inPoint);
		}

		public Plane(Vector3 inNormal, float d) {
			m_Normal = inNormal.normalized;
			m_Distance = d;
		}

		// False with enter 0 when the ray runs parallel; false with a negative enter when the plane is behind it.
		public bool Raycast(Ray ray, out float enter) {
			float along = Vector3.Dot(ray.direction, m_Normal);
			float toPlane = -Vector3.Dot(ray.origin, m_Normal) - m_Distance;
			if (Mathf.Approximately(along, 0f)) {
				enter = 0f;
				return false;
			}
			enter = toPlane / along;
			return enter > 0f;
		}
	}
}
