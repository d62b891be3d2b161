// Stand-in for the Unity engine: the vector and number types that the game's scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		/// <summary>
		/// Private in this stub, whereas Unity's Vector3.magnitude is public.
		/// </summary>
		private float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public void Normalize()
		{
			float length = magnitude;
			this = length > 1e-5f ? this * (1 / length) : new Vector3();
		}

		/// <summary>Turns a toward b by the fraction t of the angle between them.</summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			float lengthA = a.magnitude, lengthB = b.magnitude;
			if (lengthA < 1e-5f || lengthB < 1e-5f) return a + (b - a) * t;
			Vector3 from = a * (1 / lengthA), to = b * (1 / lengthB);
			float cos = Math.Max(-1, Math.Min(1, from.x * to.x + from.y * to.y + from.z * to.z));
			Vector3 across = to - from * cos;
			if (across.magnitude < 1e-5f) return a + (b - a) * t;
			across.Normalize();
			float angle = (float)Math.Acos(cos) * t;
			return (from * (float)Math.Cos(angle) + across * (float)Math.Sin(angle)) * (lengthA + (lengthB - lengthA) * t);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	}

	public static class Random
	{
		static int s_seed = Environment.TickCount;
		static System.Random s_random = new System.Random(s_seed);

		public static int seed
		{
			get { return s_seed; }
			set { s_seed = value; s_random = new System.Random(value); }
		}

		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max) { return s_random.Next(min, max); }

		/// <summary>
		/// NextDouble stays below 1, so this never returns max, whereas Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
	}
}
