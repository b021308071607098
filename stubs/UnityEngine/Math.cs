// Stand-in for the Unity engine's maths; a rotation is an angle about z alone.
using System;
using System.Linq;

namespace UnityEngine;

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => default;
	public static Vector3 one => new Vector3(1, 1, 1);
	public static Vector3 right => new Vector3(1, 0, 0);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 down => new Vector3(0, -1, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
	public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public float magnitude => (float)Math.Sqrt(Dot(this, this));
	public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;
	/// <summary>
	/// Comma-separated and rounded to three places (1,2,0), unlike Unity's parenthesised form.
	/// </summary>
	public override string ToString() => Mathf.Text(x, y, z);
}

public struct Quaternion {
	public float angle;
	public static Quaternion identity => default;
	/// <summary>
	/// Keeps z only; Unity's Euler also rotates about x and y.
	/// </summary>
	public static Quaternion Euler(float x, float y, float z) => new Quaternion { angle = z };
	public static Quaternion Inverse(Quaternion q) => Euler(0, 0, -q.angle);
	public static Quaternion operator *(Quaternion a, Quaternion b) => Euler(0, 0, a.angle + b.angle);
	public Vector3 eulerAngles => new Vector3(0, 0, (angle % 360 + 360) % 360);

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		double r = q.angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
		return new Vector3((float)(cos * v.x - sin * v.y), (float)(sin * v.x + cos * v.y), v.z);
	}
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white => new Color(1, 1, 1, 1);
	public static Color black => new Color(0, 0, 0, 1);
	public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
	public override string ToString() => Mathf.Text(r, g, b, a);
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public override string ToString() => Mathf.Text(x, y, width, height);
}

public struct Matrix4x4 {
	public Vector3 scale;
	public static Matrix4x4 identity => Scale(Vector3.one);
	public static Matrix4x4 Scale(Vector3 scale) => new Matrix4x4 { scale = scale };
}

public static class Mathf {
	public const float Rad2Deg = (float)(180 / Math.PI);
	public static float Abs(float v) => Math.Abs(v);
	public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max);
	public static float Clamp01(float v) => Clamp(v, 0, 1);
	public static float Min(float a, float b) => Math.Min(a, b);
	public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
	internal static string Text(params float[] v) => string.Join(",", v.Select(f => Math.Round(f, 3) + 0));
}

public static class Random {
	/// <summary>
	/// Seed 1 repeats the same sequence on every run; Unity seeds itself differently per run.
	/// </summary>
	static System.Random generator = new(1);
	public static int Range(int min, int max) => generator.Next(min, max);
}
