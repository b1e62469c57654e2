// Stand-in for the Unity engine (UnityEngine): the value types and maths the scripts call, with
// working behaviour.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static float Distance(Vector2 a, Vector2 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	/// <summary>
	/// A rotation; Euler angles in degrees are applied in the engine's order, z then x then y.
	/// </summary>
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0, 0, 0, 1); }
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z, a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Quaternion Euler(Vector3 lAngles)
		{
			double lRad = Math.PI / 360;
			Quaternion lX = new Quaternion((float)Math.Sin(lAngles.x * lRad), 0, 0, (float)Math.Cos(lAngles.x * lRad));
			Quaternion lY = new Quaternion(0, (float)Math.Sin(lAngles.y * lRad), 0, (float)Math.Cos(lAngles.y * lRad));
			Quaternion lZ = new Quaternion(0, 0, (float)Math.Sin(lAngles.z * lRad), (float)Math.Cos(lAngles.z * lRad));
			return lY * lX * lZ;
		}

		public Vector3 eulerAngles
		{
			get
			{
				double lSinX = 2 * (w * x - y * z);
				double lX = Math.Abs(lSinX) >= 1 ? Math.PI / 2 * Math.Sign(lSinX) : Math.Asin(lSinX);
				double lY = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				double lZ = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(lX), Degrees(lY), Degrees(lZ));
			}
		}

		static float Degrees(double lRadians)
		{
			double lDeg = lRadians * 180 / Math.PI % 360;
			return (float)(lDeg < 0 ? lDeg + 360 : lDeg);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1)
		{
		}

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }

		public override string ToString()
		{
			// Prints as (x, y, widthxheight) with at most one decimal each in this stub, unlike
			// Unity, whose Rect.ToString writes labelled fields x:, y:, width: and height: with
			// two decimals.
			return "(" + x.ToString("0.#") + ", " + y.ToString("0.#") + ", " + width.ToString("0.#") + "x" + height.ToString("0.#") + ")";
		}
	}

	/// <summary>
	/// Only scale matrices are made by the scripts, so only the diagonal is kept.
	/// </summary>
	public struct Matrix4x4
	{
		public float m00;
		public float m11;
		public float m22;

		public static Matrix4x4 Scale(Vector3 lScale)
		{
			Matrix4x4 lMatrix = new Matrix4x4();
			lMatrix.m00 = lScale.x;
			lMatrix.m11 = lScale.y;
			lMatrix.m22 = lScale.z;
			return lMatrix;
		}
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
	}

	public static class Random
	{
		static readonly System.Random Generator = new System.Random();

		public static float value
		{
			// Comes from System.Random.NextDouble, so in this stub it never returns 1, unlike
			// Unity, where Random.value can return 1.0 as well as 0.
			get { return (float)Generator.NextDouble(); }
		}
	}
}
