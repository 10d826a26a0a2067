// Stand-in for Unity's UnityEngine: the members of Vector3 that src/ calls.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A three-component float vector.
	/// </summary>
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

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		/// <summary>
		/// Exact per-component comparison in this stub, unlike Unity, whose Vector3 == allows a
		/// tiny epsilon.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public override int GetHashCode()
		{
			return HashCode.Combine(this.x, this.y, this.z);
		}

		public override string ToString()
		{
			return this.ToString(null);
		}

		public string ToString(string format)
		{
			return "(" + this.x.ToString(format) + ", " + this.y.ToString(format) + ", " + this.z.ToString(format) + ")";
		}
	}
}
