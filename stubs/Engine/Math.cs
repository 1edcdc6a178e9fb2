// Stand-in for Unity's value types and math helpers: Vector2, Vector3, Quaternion, Rect, Color, Mathf, Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y) { this.x = x; this.y = y; z = 0; }
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode (); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
		public static Quaternion Euler (float x, float y, float z) { return Euler (new Vector3 (x, y, z)); }
		public static Quaternion Euler (Vector3 e)
		{
			double r = Math.PI / 360;
			double cx = Math.Cos (e.x * r), sx = Math.Sin (e.x * r), cy = Math.Cos (e.y * r), sy = Math.Sin (e.y * r), cz = Math.Cos (e.z * r), sz = Math.Sin (e.z * r);
			// Unity applies z, then x, then y.
			return new Quaternion ((float)(sx * cy * cz + cx * sy * sz), (float)(cx * sy * cz - sx * cy * sz), (float)(cx * cy * sz - sx * sy * cz), (float)(cx * cy * cz + sx * sy * sz));
		}
		// A zero quaternion, as some scripts pass, counts as no rotation.
		Quaternion Norm { get { float l = (float)Math.Sqrt (x * x + y * y + z * z + w * w); return l < 1e-6f ? identity : new Quaternion (x / l, y / l, z / l, w / l); } }
		public static Quaternion Inverse (Quaternion q) { q = q.Norm; return new Quaternion (-q.x, -q.y, -q.z, q.w); }
		static Quaternion Mul (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z, a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		/// <summary>
		/// Both sides are normalized before multiplying, unlike Unity, which multiplies them as
		/// given.
		/// </summary>
		public static Quaternion operator * (Quaternion a, Quaternion b) { return Mul (a.Norm, b.Norm); }
		// The vector is rotated, not normalized.
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = Mul (Mul (q.Norm, new Quaternion (v.x, v.y, v.z, 0)), Inverse (q));
			return new Vector3 (r.x, r.y, r.z);
		}
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () { return string.Format ("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f); } }
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public static float Atan (float f) { return (float)Math.Atan (f); }
		public static float Clamp01 (float f) { return Math.Max (0, Math.Min (1, f)); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
	}

	public static class Random
	{
		static System.Random rng = new System.Random ();
		public static void InitState (int seed) { rng = new System.Random (seed); }
		// The upper bound is left out; equal bounds give the lower.
		public static int Range (int min, int max) { return max <= min ? min : rng.Next (min, max); }
		/// <summary>
		/// max is never returned here, because NextDouble stays below 1, whereas Unity's float
		/// Range can return max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)rng.NextDouble () * (max - min); }
	}
}
