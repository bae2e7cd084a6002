// Stand-in for UnityEngine's Matrix4x4 (headless engine stand-in).
using System;

namespace UnityEngine {
	// mRC is row R, column C; points are columns, so M * p transforms p.
	public struct Matrix4x4 {
		/// <summary>
		/// This stub does not override ToString, so printing a matrix gives only its type name,
		/// whereas Unity's Matrix4x4 prints its four rows.
		/// </summary>
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;

		// Column-major index, as Unity: index = row + column * 4.
		public float this[int index] {
			get {
				switch (index) {
					case 0: return m00; case 1: return m10; case 2: return m20; case 3: return m30;
					case 4: return m01; case 5: return m11; case 6: return m21; case 7: return m31;
					case 8: return m02; case 9: return m12; case 10: return m22; case 11: return m32;
					case 12: return m03; case 13: return m13; case 14: return m23; case 15: return m33;
					default: throw new IndexOutOfRangeException("Invalid matrix index!");
				}
			}
			set {
				switch (index) {
					case 0: m00 = value; break; case 1: m10 = value; break; case 2: m20 = value; break; case 3: m30 = value; break;
					case 4: m01 = value; break; case 5: m11 = value; break; case 6: m21 = value; break; case 7: m31 = value; break;
					case 8: m02 = value; break; case 9: m12 = value; break; case 10: m22 = value; break; case 11: m32 = value; break;
					case 12: m03 = value; break; case 13: m13 = value; break; case 14: m23 = value; break; case 15: m33 = value; break;
					default: throw new IndexOutOfRangeException("Invalid matrix index!");
				}
			}
		}

		public float this[int row, int column] {
			get { return this[row + column * 4]; }
			set { this[row + column * 4] = value; }
		}

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
			float x = q.x, y = q.y, z = q.z, w = q.w;
			Matrix4x4 m;
			m.m00 = (1f - 2f * (y * y + z * z)) * s.x;
			m.m10 = 2f * (x * y + w * z) * s.x;
			m.m20 = 2f * (x * z - w * y) * s.x;
			m.m30 = 0f;
			m.m01 = 2f * (x * y - w * z) * s.y;
			m.m11 = (1f - 2f * (x * x + z * z)) * s.y;
			m.m21 = 2f * (y * z + w * x) * s.y;
			m.m31 = 0f;
			m.m02 = 2f * (x * z + w * y) * s.z;
			m.m12 = 2f * (y * z - w * x) * s.z;
			m.m22 = (1f - 2f * (x * x + y * y)) * s.z;
			m.m32 = 0f;
			m.m03 = pos.x; m.m13 = pos.y; m.m23 = pos.z; m.m33 = 1f;
			return m;
		}

		public Vector3 MultiplyPoint3x4(Vector3 p) {
			return new Vector3(
				m00 * p.x + m01 * p.y + m02 * p.z + m03,
				m10 * p.x + m11 * p.y + m12 * p.z + m13,
				m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}

		public Vector3 MultiplyVector(Vector3 v) {
			return new Vector3(
				m00 * v.x + m01 * v.y + m02 * v.z,
				m10 * v.x + m11 * v.y + m12 * v.z,
				m20 * v.x + m21 * v.y + m22 * v.z);
		}

		// The zero matrix when this one cannot be inverted.
		public Matrix4x4 inverse {
			get {
				double[] a = new double[16], r = new double[16];
				for (int i = 0; i < 16; i++) a[i] = this[i / 4, i % 4];
				r[0] = a[5] * a[10] * a[15] - a[5] * a[11] * a[14] - a[9] * a[6] * a[15] + a[9] * a[7] * a[14] + a[13] * a[6] * a[11] - a[13] * a[7] * a[10];
				r[4] = -a[4] * a[10] * a[15] + a[4] * a[11] * a[14] + a[8] * a[6] * a[15] - a[8] * a[7] * a[14] - a[12] * a[6] * a[11] + a[12] * a[7] * a[10];
				r[8] = a[4] * a[9] * a[15] - a[4] * a[11] * a[13] - a[8] * a[5] * a[15] + a[8] * a[7] * a[13] + a[12] * a[5] * a[11] - a[12] * a[7] * a[9];
				r[12] = -a[4] * a[9] * a[14] + a[4] * a[10] * a[13] + a[8] * a[5] * a[14] - a[8] * a[6] * a[13] - a[12] * a[5] * a[10] + a[12] * a[6] * a[9];
				r[1] = -a[1] * a[10] * a[15] + a[1] * a[11] * a[14] + a[9] * a[2] * a[15] - a[9] * a[3] * a[14] - a[13] * a[2] * a[11] + a[13] * a[3] * a[10];
				r[5] = a[0] * a[10] * a[15] - a[0] * a[11] * a[14] - a[8] * a[2] * a[15] + a[8] * a[3] * a[14] + a[12] * a[2] * a[11] - a[12] * a[3] * a[10];
				r[9] = -a[0] * a[9] * a[15] + a[0] * a[11] * a[13] + a[8] * a[1] * a[15] - a[8] * a[3] * a[13] - a[12] * a[1] * a[11] + a[12] * a[3] * a[9];
				r[13] = a[0] * a[9] * a[14] - a[0] * a[10] * a[13] - a[8] * a[1] * a[14] + a[8] * a[2] * a[13] + a[12] * a[1] * a[10] - a[12] * a[2] * a[9];
				r[2] = a[1] * a[6] * a[15] - a[1] * a[7] * a[14] - a[5] * a[2] * a[15] + a[5] * a[3] * a[14] + a[13] * a[2] * a[7] - a[13] * a[3] * a[6];
				r[6] = -a[0] * a[6] * a[15] + a[0] * a[7] * a[14] + a[4] * a[2] * a[15] - a[4] * a[3] * a[14] - a[12] * a[2] * a[7] + a[12] * a[3] * a[6];
				r[10] = a[0] * a[5] * a[15] - a[0] * a[7] * a[13] - a[4] * a[1] * a[15] + a[4] * a[3] * a[13] + a[12] * a[1] * a[7] - a[12] * a[3] * a[5];
				r[14] = -a[0] * a[5] * a[14] + a[0] * a[6] * a[13] + a[4] * a[1] * a[14] - a[4] * a[2] * a[13] - a[12] * a[1] * a[6] + a[12] * a[2] * a[5];
				r[3] = -a[1] * a[6] * a[11] + a[1] * a[7] * a[10] + a[5] * a[2] * a[11] - a[5] * a[3] * a[10] - a[9] * a[2] * a[7] + a[9] * a[3] * a[6];
				r[7] = a[0] * a[6] * a[11] - a[0] * a[7] * a[10] - a[4] * a[2] * a[11] + a[4] * a[3] * a[10] + a[8] * a[2] * a[7] - a[8] * a[3] * a[6];
				r[11] = -a[0] * a[5] * a[11] + a[0] * a[7] * a[9] + a[4] * a[1] * a[11] - a[4] * a[3] * a[9] - a[8] * a[1] * a[7] + a[8] * a[3] * a[5];
				r[15] = a[0] * a[5] * a[10] - a[0] * a[6] * a[9] - a[4] * a[1] * a[10] + a[4] * a[2] * a[9] + a[8] * a[1] * a[6] - a[8] * a[2] * a[5];
				double det = a[0] * r[0] + a[1] * r[4] + a[2] * r[8] + a[3] * r[12];
				Matrix4x4 m = new Matrix4x4();
				if (det == 0) return m;
				for (int i = 0; i < 16; i++) m[i / 4, i % 4] = (float)(r[i] / det);
				return m;
			}
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) {
			Matrix4x4 m = new Matrix4x4();
			for (int r = 0; r < 4; r++) {
				for (int c = 0; c < 4; c++) {
					m[r, c] = a[r, 0] * b[0, c] + a[r, 1] * b[1, c] + a[r, 2] * b[2, c] + a[r, 3] * b[3, c];
				}
			}
			return m;
		}
	}
}
