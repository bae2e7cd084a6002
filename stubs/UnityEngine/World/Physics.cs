// Stand-in for UnityEngine's Physics raycasts, RaycastHit, Collider, BoxCollider, MeshCollider and Rigidbody (headless, no simulation).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct RaycastHit {
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Vector2 textureCoord, textureCoord2;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			RaycastHit[] hits = RaycastAll(new Ray(origin, direction), distance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : default(RaycastHit);
			return hits.Length > 0;
		}

		/// Every enabled collider of an active object on a layer in the mask that the ray meets within distance, nearest first.
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask) {
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject go in Engine.AllObjects()) {
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.components) {
					RaycastHit hit;
					if (c is Collider col && !col.destroyed && col.enabled && col.Raycast(ray, out hit, distance)) hits.Add(hit);
				}
			}
			// Unity leaves the order of RaycastAll results undefined, but this stub sorts them
			// nearest first, so Raycast above takes the nearest hit.
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
	}

	public abstract class Collider : Component {
		public bool enabled = true;
		internal int addedFrame = Engine.frameCount;

		/// The world box; empty in the frame the collider was made, before the physics scene has taken up its shape.
		public Bounds bounds {
			get {
				Bounds b = ShapeBounds;
				return addedFrame == Engine.frameCount ? new Bounds(b.center, Vector3.zero) : b;
			}
		}
		protected abstract Bounds ShapeBounds { get; }
		protected internal override Object CloneObject() {
			Collider copy = (Collider)base.CloneObject();
			copy.addedFrame = Engine.frameCount;
			return copy;
		}
		public abstract bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance);

		internal static Bounds WorldBounds(Matrix4x4 m, IEnumerable<Vector3> localPoints) {
			Bounds b = default(Bounds);
			bool first = true;
			foreach (Vector3 p in localPoints) {
				Vector3 w = m.MultiplyPoint3x4(p);
				if (first) b = new Bounds(w, Vector3.zero);
				else b.Encapsulate(w);
				first = false;
			}
			return b;
		}
	}

	/// A box in its transform's space. Texture coordinates run 0..1 across the hit face: ±z faces u along x, v along y; ±x faces u along z, v along y; ±y faces u along x, v along z.
	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		IEnumerable<Vector3> Corners() {
			for (int i = 0; i < 8; i++) yield return center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
		}
		protected override Bounds ShapeBounds { get { return WorldBounds(transform.localToWorldMatrix, Corners()); } }

		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default(RaycastHit);
			Matrix4x4 toLocal = transform.worldToLocalMatrix;
			float[] o = Arr(toLocal.MultiplyPoint3x4(ray.origin)), d = Arr(toLocal.MultiplyVector(ray.direction));
			float[] min = Arr(center - size * 0.5f), sz = Arr(size);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0f) {
					if (o[i] < min[i] || o[i] > min[i] + sz[i]) return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (min[i] + sz[i] - o[i]) / d[i];
				if (t1 > t2) (t1, t2) = (t2, t1);
				if (t1 > near) {
					near = t1;
					axis = i;
				}
				far = Math.Min(far, t2);
			}
			if (near < 0f || near > far || near > maxDistance) return false;
			float sign = d[axis] > 0f ? -1f : 1f;
			Vector3 n = new Vector3(toLocal[axis, 0], toLocal[axis, 1], toLocal[axis, 2]) * sign;
			int ua = axis == 0 ? 2 : 0, va = axis == 1 ? 2 : 1;
			// Unity returns Vector2.zero for textureCoord on any collider other than a
			// MeshCollider, but this stub also works out a face coordinate for box hits.
			Vector2 uv = new Vector2(Frac(o[ua] + d[ua] * near - min[ua], sz[ua]), Frac(o[va] + d[va] * near - min[va], sz[va]));
			hitInfo = new RaycastHit { point = ray.GetPoint(near), normal = n.normalized, distance = near, collider = this, textureCoord = uv, textureCoord2 = uv };
			return true;
		}
		static float[] Arr(Vector3 v) { return new[] { v.x, v.y, v.z }; }
		static float Frac(float a, float b) { return b == 0f ? 0.5f : a / b; }
	}

	/// Ray against the triangles of sharedMesh in world space; uv and uv2 (uv where there is none) are interpolated at the hit.
	public class MeshCollider : Collider {
		public Mesh sharedMesh;

		protected override Bounds ShapeBounds { get { return WorldBounds(transform.localToWorldMatrix, sharedMesh != null ? sharedMesh.vertices : new Vector3[0]); } }

		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default(RaycastHit);
			if (sharedMesh == null) return false;
			Matrix4x4 m = transform.localToWorldMatrix;
			Vector3[] v = Array.ConvertAll(sharedMesh.vertices, p => m.MultiplyPoint3x4(p));
			int[] tris = sharedMesh.triangles;
			Vector2[] uv = sharedMesh.uv, uv2 = sharedMesh.uv2;
			float best = maxDistance;
			bool found = false;
			for (int i = 0; i + 2 < tris.Length; i += 3) {
				Vector3 a = v[tris[i]], e1 = v[tris[i + 1]] - a, e2 = v[tris[i + 2]] - a;
				Vector3 pv = Vector3.Cross(ray.direction, e2);
				float det = Vector3.Dot(e1, pv);
				// Both sides of each triangle can be hit here, and the normal is turned toward the
				// ray below; by default, Unity's raycasts pass through the back faces of a
				// MeshCollider.
				if (Math.Abs(det) < 1e-12f) continue;
				Vector3 tv = ray.origin - a, qv = Vector3.Cross(tv, e1);
				float bu = Vector3.Dot(tv, pv) / det, bv = Vector3.Dot(ray.direction, qv) / det, t = Vector3.Dot(e2, qv) / det;
				if (bu < 0f || bv < 0f || bu + bv > 1f || t < 0f || t > best) continue;
				best = t;
				found = true;
				Vector3 n = Vector3.Cross(e1, e2).normalized;
				hitInfo = new RaycastHit { point = ray.GetPoint(t), normal = Vector3.Dot(n, ray.direction) > 0f ? -n : n, distance = t, collider = this,
					textureCoord = Interpolate(uv, tris, i, bu, bv) };
				hitInfo.textureCoord2 = uv2.Length > 0 ? Interpolate(uv2, tris, i, bu, bv) : hitInfo.textureCoord;
			}
			return found;
		}
		static Vector2 Interpolate(Vector2[] uv, int[] tris, int i, float bu, float bv) {
			if (uv == null || uv.Length == 0) return Vector2.zero;
			return uv[tris[i]] * (1f - bu - bv) + uv[tris[i + 1]] * bu + uv[tris[i + 2]] * bv;
		}
	}

	/// <summary>
	/// Unlike Unity's Rigidbody, this one has no members, so it has no mass, velocity or forces.
	/// </summary>
	public class Rigidbody : Component { }
}
