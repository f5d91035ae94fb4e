/*
 * Stand-in for the Unity engine (UnityEngine.dll), which cannot run here: vectors, rotations and
 * the maths helpers that the game's scripts call.
 */
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		/// <summary>
		/// A zero-length vector gives NaN components here, unlike Unity, which returns the zero
		/// vector.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		// Equal when closer than 1e-5.
		public static bool operator ==(Vector3 a, Vector3 b) => Dot(a - b, a - b) < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object other) => other is Vector3 v && this == v;
		public override int GetHashCode() => (x, y, z).GetHashCode();

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		// Turns the direction and moves the length from a toward b by the fraction t.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float la = a.magnitude, lb = b.magnitude;
			double angle = Math.Acos(Math.Clamp(Dot(a, b) / (la * lb), -1, 1));
			if (!(angle >= 1e-4))
				return a + (b - a) * t;
			float sin = (float)Math.Sin(angle);
			Vector3 direction = a * ((float)Math.Sin((1 - t) * angle) / la / sin) + b * ((float)Math.Sin(t * angle) / lb / sin);
			return direction * (la + (lb - la) * t);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		// Degrees about z, then x, then y.
		public static Quaternion Euler(Vector3 euler) => turn(Vector3.up, euler.y) * turn(new Vector3(1, 0, 0), euler.x) * turn(Vector3.forward, euler.z);

		private static Quaternion turn(Vector3 axis, float degrees)
		{
			float s = (float)Math.Sin(degrees * Math.PI / 360);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(degrees * Math.PI / 360));
		}

		public Vector3 eulerAngles => new Vector3(
			degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
			degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

		private static float degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Round(float f) => (float)Math.Round(f);
		public static float Floor(float f) => (float)Math.Floor(f);
	}

	public static class Random
	{
		private static readonly System.Random _random = new System.Random();

		/// <summary>
		/// Values fall in [0, 1) and never reach 1, unlike Unity's Random.value, whose range
		/// includes 1; the float Range below likewise never returns max.
		/// </summary>
		public static float value => (float)_random.NextDouble();
		public static int Range(int min, int max) => _random.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * value;
	}
}
