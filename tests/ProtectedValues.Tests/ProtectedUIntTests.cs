/*
 * Checks ProtectedUInt from the outside: numbers read back after assignment, unsigned wrap-around,
 * ordering, equality against other instances and plain integers, and formatting. The Stored helper
 * reads the raw private field, so one test can confirm that equal numbers are held in different
 * stored forms.
 */
using System;
using System.Globalization;
using System.Reflection;
using Xunit;

public class ProtectedUIntTests
{
	private static uint Stored(ProtectedUInt p)
	{
		// Reads the private _value field by reflection; renaming that field makes GetField return
		// null and this call throw.
		return (uint)typeof(ProtectedUInt).GetField("_value", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p);
	}

	[Fact]
	public void KeepsTheNumberAndGivesItBack()
	{
		ProtectedUInt p = 1234u;
		Assert.Equal(1234u, (uint)p);

		p.Value = 7;
		Assert.Equal(7u, (uint)p);

		// Stored form 3^5 = 6 with key 5 is expected to decode to 3, that is stored XOR key.
		Assert.Equal(3u, (uint)new ProtectedUInt(3 ^ 5, 5));

		p.Dispose();
		Assert.Equal(0u, (uint)p);
		Assert.Equal(0u, (uint)default(ProtectedUInt));
	}

	[Fact]
	public void ArithmeticWrapsAndOrders()
	{
		ProtectedUInt zero = 0u;
		ProtectedUInt one = 1u;
		ProtectedUInt two = 2u;
		Assert.Equal(3u, (uint)(one + two));
		// 0 - 1 is expected to wrap to uint.MaxValue rather than throw.
		Assert.Equal(4294967295u, (uint)(zero - one));

		ProtectedUInt max = uint.MaxValue;
		max++;
		Assert.Equal(0u, (uint)max);
		max--;
		Assert.Equal(uint.MaxValue, (uint)max);

		Assert.True(one < two);
		Assert.False(two < one);
		Assert.True(two > one);
		Assert.False(one > two);
		Assert.True(one <= (ProtectedUInt)1u);
		Assert.False(two <= one);
		Assert.True(one >= (ProtectedUInt)1u);
		Assert.False(one >= two);
	}

	[Fact]
	public void EqualsAcrossKeysAndPlainNumbers()
	{
		ProtectedUInt a = 1234u;
		ProtectedUInt b = 1234u;
		Assert.NotEqual(Stored(a), Stored(b));
		Assert.True(a == b);
		Assert.False(a != b);
		Assert.True(((IEquatable<ProtectedUInt>)a).Equals(b));
		Assert.Equal(a.GetHashCode(), b.GetHashCode());
		Assert.False(a == (ProtectedUInt)1235u);
		Assert.False(((IEquatable<ProtectedUInt>)a).Equals((ProtectedUInt)1235u));

		Assert.True(a == 1234u);
		Assert.True(1234u == a);
		Assert.True(a == 1234);
		Assert.False(a == 1235);
		Assert.True(a.Equals(1234L));
		Assert.True(a.Equals(1234UL));
		Assert.True(a.Equals((short)1234));
		Assert.True(a.Equals((ushort)1234));
		Assert.True(((ProtectedUInt)210u).Equals((byte)210));

		ProtectedUInt max = uint.MaxValue;
		// uint.MaxValue has the same bits as int -1, so these expect a numeric comparison, not a
		// reinterpretation of bits.
		Assert.False(max == -1);
		Assert.False(max.Equals(-1L));
		Assert.False(max.Equals((short)-1));

		Assert.False(a.Equals("1234"));
	}

	[Fact]
	public void FormatsLikeTheNumber()
	{
		ProtectedUInt p = 1234u;
		Assert.Equal("1234", p.ToString());
		Assert.Equal("04D2", p.ToString("X4"));
		Assert.Equal("1,234.0", p.ToString("N1", CultureInfo.InvariantCulture));
		// 1234 is 0x4D2; the :x specifier only reaches the number if the type implements
		// IFormattable.
		Assert.Equal("[4d2]", string.Format(CultureInfo.InvariantCulture, "[{0:x}]", p));
	}
}
