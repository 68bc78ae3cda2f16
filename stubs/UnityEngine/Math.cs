// A plain stand-in for the Unity engine, not Unity's code: vectors, rotations, bounds and random numbers.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
		// Z, then X, then Y, in degrees.
		public static Quaternion Euler (Vector3 euler) {
			return Axis (Vector3.up, euler.y) * Axis (Vector3.right, euler.x) * Axis (Vector3.forward, euler.z);
		}
		static Quaternion Axis (Vector3 axis, float degrees) {
			float half = degrees * (float)Math.PI / 360, s = (float)Math.Sin (half);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (half));
		}
		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public bool Intersects (Bounds b) {
			return Math.Abs (center.x - b.center.x) * 2 <= size.x + b.size.x && Math.Abs (center.y - b.center.y) * 2 <= size.y + b.size.y
				&& Math.Abs (center.z - b.center.z) * 2 <= size.z + b.size.z;
		}
		public float SqrDistance (Vector3 p) {
			float dx = Math.Max (0, Math.Abs (p.x - center.x) - size.x / 2), dy = Math.Max (0, Math.Abs (p.y - center.y) - size.y / 2),
				dz = Math.Max (0, Math.Abs (p.z - center.z) - size.z / 2);
			return dx * dx + dy * dy + dz * dz;
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();
		/// <summary>
		/// Seeds System.Random, so a seed gives other numbers than Unity's own generator would with
		/// the same seed.
		/// </summary>
		public static void InitState (int seed) { random = new System.Random (seed); }
		// max is left out.
		public static int Range (int min, int max) { return max > min ? random.Next (min, max) : min; }
		/// <summary>
		/// Never returns max, since NextDouble stays below 1; Unity's float Range includes max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}
}
