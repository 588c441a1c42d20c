// Stand-in for the Unity engine: vectors, rotations, colours and maths.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 Lerp(Vector3 from, Vector3 to, float t) { t = Math.Max(0, Math.Min(1, t)); return from + (to - from) * t; }
		public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static Vector2 zero { get { return new Vector2(); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public static float Distance(Vector2 a, Vector2 b) { return Vector3.Distance(a, b); }
		public static float Angle(Vector2 from, Vector2 to)
		{
			float d = Vector3.Distance(from, zero) * Vector3.Distance(to, zero);
			return d < 1e-10f ? 90 : (float)(Math.Acos(Math.Max(-1, Math.Min(1, (from.x * to.x + from.y * to.y) / d))) * 180 / Math.PI);
		}
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	// Holds its Euler angles as set; no rotation maths is needed by the callers.
	public struct Quaternion
	{
		Vector3 e;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { e = new Vector3(x, y, z) }; }
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { e = euler }; }
		public Vector3 eulerAngles { get { return e; } set { e = value; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color gray { get { return grey; } }
		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color32 Lerp(Color32 a, Color32 b, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			return new Color32((byte)(a.r + (b.r - a.r) * t), (byte)(a.g + (b.g - a.g) * t), (byte)(a.b + (b.b - a.b) * t), (byte)(a.a + (b.a - a.a) * t));
		}
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Mathf
	{
		public const float PI = 3.14159274f;
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int value) { return Math.Abs(value); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float PingPong(float t, float length)
		{
			t -= (float)Math.Floor(t / (length * 2)) * length * 2;
			return length - Math.Abs(t - length);
		}
	}

	public struct Rect
	{
		/// <summary>
		/// All four arguments are discarded, so the rectangle keeps no position or size, while
		/// Unity's Rect stores them.
		/// </summary>
		public Rect(float left, float top, float width, float height) { }
	}

	public struct Keyframe
	{
		internal float t, v;
		public Keyframe(float time, float value) { t = time; v = value; }
	}

	// Evaluates linearly between its keys.
	public class AnimationCurve
	{
		readonly Keyframe[] k;
		public AnimationCurve(params Keyframe[] keys) { k = keys; }
		public AnimationCurve() : this(new Keyframe[0]) { }
		/// <summary>
		/// Unity interpolates with the keys' tangents, so the values agree only where those make
		/// the curve straight; here keys (0,0) and (2,4) give 2 at time 1, and a time before the
		/// first key or after the last gives that key's value.
		/// </summary>
		public float Evaluate(float time)
		{
			if (k.Length == 0) return 0;
			if (time <= k[0].t) return k[0].v;
			for (int i = 1; i < k.Length; i++)
				if (time <= k[i].t) return k[i - 1].v + (k[i].v - k[i - 1].v) * (time - k[i - 1].t) / (k[i].t - k[i - 1].t);
			return k[k.Length - 1].v;
		}
	}
}
