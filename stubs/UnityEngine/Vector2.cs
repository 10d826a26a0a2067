// Stand-in for Unity's UnityEngine: the members of Vector2 that src/ calls.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A two-component float vector.
	/// </summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		/// <summary>
		/// Compares exactly in this stub, unlike Unity, where == allows a tiny epsilon difference.
		/// </summary>
		public static bool operator == (Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }

		public override int GetHashCode()
		{
			return HashCode.Combine(this.x, this.y);
		}

		public override string ToString()
		{
			return this.ToString(null);
		}

		public string ToString(string format)
		{
			return "(" + this.x.ToString(format) + ", " + this.y.ToString(format) + ")";
		}
	}
}
