// Stand-in for the game engine: its vector and rotation maths, handed to System.Numerics.
// Rotations follow the engine's order (z, then x, then y) and its degrees.
using System;
using N = System.Numerics;

namespace UnityEngine
{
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

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z)
		{
		}

		internal N.Vector3 Numerics { get { return new N.Vector3(x, y, z); } }

		public float magnitude { get { return Numerics.Length(); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.Numerics + b.Numerics); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.Numerics - b.Numerics); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.Numerics); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.Numerics * d); }
	}

	public struct Vector2
	{
		public float x;
	}

	public struct Quaternion
	{
		N.Quaternion q;

		Quaternion(N.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		internal static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.Numerics), angle * Mathf.Deg2Rad));
		}

		/// <summary>
		/// The angles that Euler takes back to this rotation, each in 0..360.
		/// </summary>
		internal Vector3 Angles()
		{
			Vector3 forward = this * Vector3.forward;
			float right = (this * new Vector3(1, 0, 0)).y;
			float up = (this * Vector3.up).y;
			float x = (float)Math.Asin(Math.Clamp(-forward.y, -1, 1));
			float y = (float)Math.Atan2(forward.x, forward.z);
			float z = (float)Math.Atan2(right, up);
			return new Vector3(Degrees(x), Degrees(y), Degrees(z));
		}

		static float Degrees(float radians)
		{
			float degrees = radians * Mathf.Rad2Deg % 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			return new Vector3(N.Vector3.Transform(point.Numerics, rotation.q));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.q * b.q);
		}
	}

	public static class Mathf
	{
		internal const float Deg2Rad = (float)(Math.PI / 180);
		internal const float Rad2Deg = (float)(180 / Math.PI);

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		/// <summary>
		/// Lerp between two angles in degrees, the short way round.
		/// </summary>
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180)
			{
				delta -= 360;
			}
			return a + delta * Math.Clamp(t, 0, 1);
		}

		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}
	}
}
