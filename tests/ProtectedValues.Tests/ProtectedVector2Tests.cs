/*
 * Checks that ProtectedVector2 reads back, adds and subtracts like Vector2, resets to zero on
 * Dispose and by default, and compares bit for bit against other instances, plain vectors, a
 * scalar and boxed values.
 */
using System;
using UnityEngine;
using Xunit;

public class ProtectedVector2Tests
{
	/// <summary>
	/// Takes a Vector2, so passing a ProtectedVector2 relies on its implicit conversion to the
	/// plain vector.
	/// </summary>
	private static void AssertReads(float x, float y, Vector2 v)
	{
		Assert.Equal(x, v.x);
		Assert.Equal(y, v.y);
	}

	[Fact]
	public void KeepsTheVectorAndDoesArithmetic()
	{
		ProtectedVector2 p = new Vector2(2.5f, -4f);
		ProtectedVector2 q = new Vector2(0.25f, 8f);
		AssertReads(2.5f, -4f, p);
		AssertReads(2.75f, 4f, p + q);
		AssertReads(2.25f, -12f, p - q);

		p.Value = new Vector2(1f, -1f);
		AssertReads(1f, -1f, p);

		p.Dispose();
		AssertReads(0f, 0f, p);
		AssertReads(0f, 0f, default(ProtectedVector2));
	}

	[Fact]
	public void EqualsBitForBitAcrossKeysAndAgainstPlainValues()
	{
		ProtectedVector2 a = new Vector2(0f, 1f);
		ProtectedVector2 b = new Vector2(0f, 1f);
		Assert.True(a == b);
		Assert.False(a != b);
		Assert.True(((IEquatable<ProtectedVector2>)a).Equals(b));
		Assert.Equal(a.GetHashCode(), b.GetHashCode());
		// 0f == -0f holds for floats, yet the test expects inequality here, so the comparison
		// works on the stored bits.
		Assert.False(a == (ProtectedVector2)new Vector2(-0f, 1f));
		Assert.False(a == (ProtectedVector2)new Vector2(0f, 2f));
		Assert.False(((IEquatable<ProtectedVector2>)a).Equals(new Vector2(0f, 2f)));

		ProtectedVector2 twos = new Vector2(2f, 2f);
		Assert.True(twos == 2f);
		Assert.True(2f == twos);
		Assert.False((ProtectedVector2)new Vector2(2f, 3f) == 2f);

		Assert.True(a == new Vector2(0f, 1f));
		Assert.False(a == new Vector2(1f, 1f));
		// Needs an == overload taking object; the boxed b is expected to match by value.
		Assert.True(a == (object)b);
		Assert.False(a.Equals("(0, 1)"));

		Assert.Equal(new Vector2(0f, 1f).ToString(), a.ToString());
		Assert.Equal(new Vector2(0f, 1f).ToString("F2"), a.ToString("F2"));
	}
}
