// Stand-in for UnityEngine's Quaternion (headless engine stand-in).
using System;

namespace UnityEngine {
	// Euler angles follow Unity: degrees, applied about z, then x, then y (q = qy * qx * qz).
	public struct Quaternion : IEquatable<Quaternion> {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public Vector3 eulerAngles {
			get { return ToEuler(this); }
			set { this = Euler(value); }
		}

		public static Quaternion Euler(float x, float y, float z) {
			double hx = x * Math.PI / 360.0, hy = y * Math.PI / 360.0, hz = z * Math.PI / 360.0;
			double sx = Math.Sin(hx), cx = Math.Cos(hx);
			double sy = Math.Sin(hy), cy = Math.Cos(hy);
			double sz = Math.Sin(hz), cz = Math.Cos(hz);
			// qy * qx, then * qz
			double ax = cy * sx, ay = sy * cx, az = -sy * sx, aw = cy * cx;
			return new Quaternion(
				(float)(ax * cz + ay * sz),
				(float)(ay * cz - ax * sz),
				(float)(aw * sz + az * cz),
				(float)(aw * cz - az * sz));
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		static Vector3 ToEuler(Quaternion q) {
			double qx = q.x, qy = q.y, qz = q.z, qw = q.w;
			double n = qx * qx + qy * qy + qz * qz + qw * qw;
			if (n < 1e-20) return Vector3.zero;
			double s = 2.0 / n;
			double m00 = 1 - s * (qy * qy + qz * qz), m01 = s * (qx * qy - qw * qz), m02 = s * (qx * qz + qw * qy);
			double m10 = s * (qx * qy + qw * qz), m11 = 1 - s * (qx * qx + qz * qz), m12 = s * (qy * qz - qw * qx);
			double m20 = s * (qx * qz - qw * qy), m22 = 1 - s * (qx * qx + qy * qy);
			double ex, ey, ez;
			if (m12 < 0.999999 && m12 > -0.999999) {
				ex = Math.Asin(-m12);
				ey = Math.Atan2(m02, m22);
				ez = Math.Atan2(m10, m11);
			} else {
				ex = m12 < 0 ? Math.PI / 2 : -Math.PI / 2;
				ey = Math.Atan2(-m20, m00);
				ez = 0;
			}
			return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
		}

		static float Wrap(double radians) {
			double d = radians * 180.0 / Math.PI % 360.0;
			if (d < 0) d += 360.0;
			float f = (float)d;
			return f >= 360f ? 0f : f;
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			float m = axis.magnitude;
			if (m < Vector3.kEpsilon) return identity;
			double h = angle * Math.PI / 360.0;
			float s = (float)Math.Sin(h) / m;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		public static Quaternion Inverse(Quaternion q) {
			float n = Dot(q, q);
			if (n <= 0f) return identity;
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

		// The rotation whose z axis points along forward and whose y axis leans towards upwards.
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
			// A zero forward gives identity here without any message; Unity also returns identity
			// but logs that the look rotation viewing vector is zero.
			if (forward.sqrMagnitude < 1e-12f) return identity;
			Vector3 fz = forward.normalized;
			Vector3 rx = Vector3.Cross(upwards, fz);
			if (rx.sqrMagnitude < 1e-12f) {
				Vector3 other = Math.Abs(fz.x) < 0.9f ? Vector3.right : Vector3.up;
				rx = Vector3.Cross(Vector3.Cross(fz, other), fz);
			}
			rx = rx.normalized;
			Vector3 uy = Vector3.Cross(fz, rx);
			return FromAxes(rx, uy, fz);
		}

		// From an orthonormal basis (the columns of a rotation matrix).
		internal static Quaternion FromAxes(Vector3 c0, Vector3 c1, Vector3 c2) {
			double m00 = c0.x, m10 = c0.y, m20 = c0.z;
			double m01 = c1.x, m11 = c1.y, m21 = c1.z;
			double m02 = c2.x, m12 = c2.y, m22 = c2.z;
			double t = m00 + m11 + m22, qx, qy, qz, qw;
			if (t > 0) {
				double s = Math.Sqrt(t + 1.0) * 2;
				qw = 0.25 * s; qx = (m21 - m12) / s; qy = (m02 - m20) / s; qz = (m10 - m01) / s;
			} else if (m00 > m11 && m00 > m22) {
				double s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2;
				qw = (m21 - m12) / s; qx = 0.25 * s; qy = (m01 + m10) / s; qz = (m02 + m20) / s;
			} else if (m11 > m22) {
				double s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2;
				qw = (m02 - m20) / s; qx = (m01 + m10) / s; qy = 0.25 * s; qz = (m12 + m21) / s;
			} else {
				double s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2;
				qw = (m10 - m01) / s; qx = (m02 + m20) / s; qy = (m12 + m21) / s; qz = 0.25 * s;
			}
			return Normalize(new Quaternion((float)qx, (float)qy, (float)qz, (float)qw));
		}

		static Quaternion Normalize(Quaternion q) {
			float m = MathF.Sqrt(Dot(q, q));
			if (m < Mathf.Epsilon) return identity;
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			// v + 2w(u x v) + 2u x (u x v), with u the vector part
			float tx = 2f * (q.y * v.z - q.z * v.y);
			float ty = 2f * (q.z * v.x - q.x * v.z);
			float tz = 2f * (q.x * v.y - q.y * v.x);
			return new Vector3(
				v.x + q.w * tx + (q.y * tz - q.z * ty),
				v.y + q.w * ty + (q.z * tx - q.x * tz),
				v.z + q.w * tz + (q.x * ty - q.y * tx));
		}

		public bool Equals(Quaternion other) { return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w); }
		public override bool Equals(object other) { return other is Quaternion q && Equals(q); }
		public override int GetHashCode() { return HashCode.Combine(x, y, z, w); }
	}
}
