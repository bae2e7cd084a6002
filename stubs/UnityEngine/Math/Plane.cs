// Stand-in for UnityEngine's Plane (headless engine stand-in).

namespace UnityEngine {
	// The points p with Dot(normal, p) + distance == 0.
	public struct Plane {
		Vector3 normal;
		float distance;

		public Plane(Vector3 inNormal, Vector3 inPoint) {
			normal = inNormal.normalized;
			distance = -Vector3.Dot(normal, inPoint);
		}

		public Plane(Vector3 inNormal, float d) {
			normal = inNormal.normalized;
			distance = d;
		}

		// False with enter 0 when the ray runs parallel; false with a negative enter when the plane is behind it.
		public bool Raycast(Ray ray, out float enter) {
			float along = Vector3.Dot(ray.direction, normal);
			float toPlane = -Vector3.Dot(ray.origin, normal) - distance;
			if (Mathf.Approximately(along, 0f)) {
				enter = 0f;
				return false;
			}
			enter = toPlane / along;
			return enter > 0f;
		}
	}
}
