// Stands in for the Unity engine: vectors, rotations, colours, rectangles and the maths the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return a * d; }
		/// <summary>
		/// Exact comparison in this stub; Unity's Vector2 == counts nearly equal vectors as equal.
		/// </summary>
		public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	//the stand-in turns about z only; the default is no turn
	public struct Quaternion
	{
		public float m_degreesAboutZ;

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			double angle = rotation.m_degreesAboutZ * Math.PI / 180;
			float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
			return new Vector3(cos * point.x - sin * point.y, sin * point.x + cos * point.y, point.z);
		}
	}

	public struct Color
	{
		public float r, g, b;

		public static Color black = new Color(0, 0, 0);
		public static Color yellow = new Color(1, 0.92f, 0.016f);
		public static Color cyan = new Color(0, 1, 1);
		public static Color red = new Color(1, 0, 0);
		public static Color green = new Color(0, 1, 0);

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, width, height); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		//t is kept between 0 and 1
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}

	public static class Random
	{
		static System.Random s_random = new System.Random();

		//max is left out
		public static int Range(int min, int max) { return s_random.Next(min, max); }
		/// <summary>
		/// Never returns max in this stub, unlike Unity's float Range, which includes it.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
	}
}
