// Stands in for the Unity engine: vectors, rotations, colours and random numbers.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0f, 0f); } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0f, 0f, 0f); } }

		public static Vector3 up { get { return new Vector3 (0f, 1f, 0f); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1f / magnitude) : zero; } }

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator * (float d, Vector3 a) { return a * d; }

		/// <summary>
		/// Equal when closer than 1e-5, as the engine compares them.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return Distance (a, b) < 1e-5f; }

		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		/// <summary>
		/// Equals compares within 1e-5 through ==, unlike Unity, where Equals compares each
		/// component exactly.
		/// </summary>
		public override bool Equals (object o) { return o is Vector3 v && this == v; }

		/// <summary>
		/// A fixed hash of 0 puts every vector in one hash bucket, unlike Unity, which hashes the
		/// components.
		/// </summary>
		public override int GetHashCode () { return 0; }

		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	/// <summary>
	/// A rotation, kept as its Euler angles in degrees.
	/// </summary>
	public struct Quaternion
	{
		private Vector3 angles;

		public static Quaternion identity { get { return new Quaternion (); } }

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { angles = new Vector3 (x, y, z) };
		}

		public Vector3 eulerAngles { get { return new Vector3 (Wrap (angles.x), Wrap (angles.y), Wrap (angles.z)); } }

		private static float Wrap (float a)
		{
			return (a % 360f + 360f) % 360f;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color green { get { return new Color { g = 1f, a = 1f }; } }
	}

	public static class Random
	{
		private static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}

		/// <summary>
		/// The maximum is never returned in this stub, unlike Unity's float Range, which includes
		/// it.
		/// </summary>
		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 p;
				do
				{
					p = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
				}
				while (p.magnitude > 1f);
				return p;
			}
		}
	}
}
