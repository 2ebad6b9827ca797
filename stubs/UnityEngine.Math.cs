// Stand-in for the Unity engine, not the engine itself: vector and rotation math in the engine's
// axes (x right, y up, z forward; angles in degrees), with only the members that src/ calls.
using System;
using Numerics = System.Numerics;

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

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		public static Vector3 left
		{
			get { return new Vector3(-1, 0, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Quaternion
	{
		Numerics.Quaternion q;

		Quaternion(Numerics.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Numerics.Vector3 unit = Numerics.Vector3.Normalize(new Numerics.Vector3(axis.x, axis.y, axis.z));
			return new Quaternion(Numerics.Quaternion.CreateFromAxisAngle(unit, angle * Mathf.Deg2Rad));
		}

		// Turns about z first, then about x, then about y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
		}

		// a * b turns by b first, then by a.
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.q * b.q);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 v)
		{
			Numerics.Vector3 turned = Numerics.Vector3.Transform(new Numerics.Vector3(v.x, v.y, v.z), rotation.q);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}

		// The angles that Euler turns back into this rotation, each in 0..360; x is read within
		// -90..90 (as 270..360 and 0..90).
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 forward = this * new Vector3(0, 0, 1);
				Vector3 right = this * new Vector3(1, 0, 0);
				Vector3 up = this * Vector3.up;
				float x = MathF.Asin(Mathf.Clamp(-forward.y, -1, 1));
				if (MathF.Abs(forward.y) > 0.99999f)
					return Degrees(x, MathF.Atan2(-right.z, right.x), 0);
				return Degrees(x, MathF.Atan2(forward.x, forward.z), MathF.Atan2(right.y, up.y));
			}
		}

		static Vector3 Degrees(float x, float y, float z)
		{
			return new Vector3(Wrap(x), Wrap(y), Wrap(z));
		}

		static float Wrap(float radians)
		{
			float degrees = (radians * Mathf.Rad2Deg + 360) % 360;
			return degrees > 359.9999f ? 0 : degrees;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;
		public const float Rad2Deg = 180 / MathF.PI;

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Round(float f)
		{
			return MathF.Round(f);
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0, 1);
		}
	}
}
