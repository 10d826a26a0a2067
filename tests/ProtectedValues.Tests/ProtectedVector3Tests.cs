/*
 * Checks ProtectedVector3 the same way: reading back, component-wise arithmetic, reset to zero,
 * and bit-for-bit equality against instances, plain vectors, a scalar and boxed values, with
 * output formatted as Vector3 formats it.
 */
using System;
using UnityEngine;
using Xunit;

public class ProtectedVector3Tests
{
	/// <summary>
	/// Takes a Vector3, so ProtectedVector3 arguments pass through their implicit conversion.
	/// </summary>
	private static void AssertReads(float x, float y, float z, Vector3 v)
	{
		Assert.Equal(x, v.x);
		Assert.Equal(y, v.y);
		Assert.Equal(z, v.z);
	}

	[Fact]
	public void KeepsTheVectorAndDoesArithmetic()
	{
		ProtectedVector3 p = new Vector3(2.5f, -4f, 1f);
		ProtectedVector3 q = new Vector3(0.25f, 8f, 2f);
		AssertReads(2.5f, -4f, 1f, p);
		AssertReads(2.75f, 4f, 3f, p + q);
		// Per component: 2.5 - 0.25 = 2.25, -4 - 8 = -12, 1 - 2 = -1.
		AssertReads(2.25f, -12f, -1f, p - q);

		p.Value = new Vector3(1f, -1f, 5f);
		AssertReads(1f, -1f, 5f, p);

		p.Dispose();
		AssertReads(0f, 0f, 0f, p);
		AssertReads(0f, 0f, 0f, default(ProtectedVector3));
	}

	[Fact]
	public void EqualsBitForBitAcrossKeysAndAgainstPlainValues()
	{
		ProtectedVector3 a = new Vector3(1f, 2f, 0f);
		ProtectedVector3 b = new Vector3(1f, 2f, 0f);
		Assert.True(a == b);
		Assert.False(a != b);
		Assert.True(((IEquatable<ProtectedVector3>)a).Equals(b));
		Assert.Equal(a.GetHashCode(), b.GetHashCode());
		// Only z differs, as 0f against -0f, which float == treats as equal; the expected false
		// shows a bitwise comparison.
		Assert.False(a == (ProtectedVector3)new Vector3(1f, 2f, -0f));
		Assert.False(a == (ProtectedVector3)new Vector3(1f, 2f, 3f));
		Assert.False(((IEquatable<ProtectedVector3>)a).Equals(new Vector3(1f, 2f, 3f)));

		ProtectedVector3 twos = new Vector3(2f, 2f, 2f);
		Assert.True(twos == 2f);
		Assert.True(2f == twos);
		// Scalar comparison holds only when every component equals it; z = 3 makes this false.
		Assert.False((ProtectedVector3)new Vector3(2f, 2f, 3f) == 2f);

		Assert.True(a == new Vector3(1f, 2f, 0f));
		Assert.False(a == new Vector3(1f, 2f, 1f));
		Assert.True(a == (object)b);
		Assert.False(a.Equals("(1, 2, 0)"));

		Assert.Equal(new Vector3(1f, 2f, 0f).ToString(), a.ToString());
		Assert.Equal(new Vector3(1f, 2f, 0f).ToString("F2"), a.ToString("F2"));
	}
}
