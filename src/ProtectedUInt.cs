/*
 * Holds a uint in memory only as the XOR of the value with a per-instance secret taken from 嗔.喏(),
 * and decodes it through Value whenever it is read, formatted or hashed. Arithmetic, increment and
 * the uint conversion each build a new instance, so every result gets a fresh secret. The Value
 * setter re-masks with the existing secret. Equality between two instances compares the masked
 * fields directly without decoding either side.
 */
using System;
using UnityEngine;
using IxmeVanUnityTools;

using Object = System.Object;

[Serializable]
public struct ProtectedUInt : IEquatable<ProtectedUInt>, IDisposable, IFormattable
{
	/// <summary>
	/// _value and _secret are serialized as a pair, and decoding needs both; a default instance
	/// with both fields zero reads as 0.
	/// </summary>
	[HideInInspector][SerializeField] private uint _value;
	[HideInInspector][SerializeField] private uint _secret;
	
	/// <summary>
	/// Never use this.
	/// </summary>
	internal ProtectedUInt(uint value = 0)
	{
		// The secret has to be stored before _value is masked with it on the next line.
		this._secret = (uint)嗔.喏();
		this._value = value ^ _secret;
	}

	/// <summary>
	/// Stores an already masked value and its secret unchanged, so Value returns endrypted_value ^
	/// secret; for example, endrypted_value 6 with secret 3 reads as 5.
	/// </summary>
	internal ProtectedUInt(uint endrypted_value, uint secret)
	{
		this._secret = secret;
		this._value = endrypted_value;
	}

	internal uint Value
	{
		// XOR undoes itself: value 5 with secret 3 is stored as 6, and 6 ^ 3 gives 5 again. The
		// setter keeps the current secret and only re-masks the new value.
		get => _value ^ _secret;
		set => _value = value ^ _secret;
	}

	// ========================================
	// Overrides
	// ========================================

	public void Dispose()
	{
		// Once both fields are zero, Value reads 0 ^ 0 = 0, so a disposed instance behaves as
		// zero.
		this._secret = 0;
		this._value = 0;
	}

	public override string ToString()
	{
		return this.Value.ToString();
	}

	public string ToString(string format, IFormatProvider formatProvider)
	{
		return this.Value.ToString(format, formatProvider);
	}

	public string ToString(string format)
	{
		return this.Value.ToString(format);
	}

	public override int GetHashCode()
	{
		// Hashes the decoded value, so instances holding the same number under different secrets
		// hash alike, which matches Equals.
		return this.Value.GetHashCode();
	}

	/// <summary>
	/// Two instances compare without decoding. Take 5 under secret 3 (_value 6) and 5 under secret
	/// 9 (_value 12): 12 ^ 3 ^ 9 = 6, which matches this _value. A uint is masked with this secret
	/// instead. Other integer types are compared against the decoded value, widened to long or
	/// ulong.
	/// </summary>
	public override bool Equals(Object obj)
	{
		// Explicit cast
		if (obj is ProtectedUInt v) return this._value == (v._value ^ this._secret ^ v._secret);

		// Implicit, allows pd == 5
		var num = obj as uint?;
		if (num != null) return this._value == (num.Value ^ this._secret);

		var f = obj as long?;
		if (f != null) return (long)this.Value == f.Value;

		var val = obj as ulong?;
		if (val != null) return this.Value == val.Value;

		var d = obj as int?;
		// Widening to long keeps the sign, so the int -1 never matches the uint 4294967295,
		// because (long)4294967295 differs from -1.
		if (d != null) return (long)this.Value == d.Value;

		var b = obj as byte?;
		if (b != null) return (long)this.Value == b.Value;

		var s = obj as short?;
		if (s != null) return (long)this.Value == s.Value;

		var us = obj as ushort?;
		if (us != null) return (long)this.Value == us.Value;
		
		return base.Equals(obj);
	}

	// ========================================
	// Operators
	// ========================================

	bool IEquatable<ProtectedUInt>.Equals(ProtectedUInt v)
	{
		// Uses the same masked comparison as Equals(object). Because the member is implemented
		// explicitly, it is reached only through an IEquatable<ProtectedUInt> reference.
		return this._value == (v._value ^ this._secret ^ v._secret);
	}

	/// <summary>
	/// val1.Equals(val2) cannot see the explicit IEquatable member, so it binds to Equals(object).
	/// That boxes val2 and takes the matching type branch there.
	/// </summary>
	public static bool operator ==(ProtectedUInt val1, ProtectedUInt val2) => val1.Equals(val2);
	public static bool operator !=(ProtectedUInt val1, ProtectedUInt val2) => !val1.Equals(val2);
	public static bool operator ==(ProtectedUInt val1, uint val2) => val1.Equals(val2);
	public static bool operator !=(ProtectedUInt val1, uint val2) => !val1.Equals(val2);
	public static bool operator ==(ProtectedUInt val1, int val2) => val1.Equals(val2);
	public static bool operator !=(ProtectedUInt val1, int val2) => !val1.Equals(val2);
	public static bool operator ==(uint val2, ProtectedUInt val1) => val1.Equals(val2);
	public static bool operator !=(uint val2, ProtectedUInt val1) => !val1.Equals(val2);

	/// <summary>
	/// The result is a new instance with a fresh secret, and neither operand is changed.
	/// </summary>
	public static ProtectedUInt operator + (ProtectedUInt f1, ProtectedUInt f2) { return new ProtectedUInt(f1.Value + f2.Value); }
	public static ProtectedUInt operator - (ProtectedUInt f1, ProtectedUInt f2) { return new ProtectedUInt(f1.Value - f2.Value); }
	public static bool operator > (ProtectedUInt f1, ProtectedUInt f2) { return f1.Value > f2.Value; }
	public static bool operator < (ProtectedUInt f1, ProtectedUInt f2) { return f1.Value < f2.Value; }
	public static bool operator <= (ProtectedUInt f1, ProtectedUInt f2) { return f1.Value <= f2.Value; }
	public static bool operator >= (ProtectedUInt f1, ProtectedUInt f2) { return f1.Value >= f2.Value; }

	/// <summary>
	/// Goes through the implicit uint conversion, so the result gets a fresh secret and d keeps its
	/// own fields.
	/// </summary>
	public static ProtectedUInt operator ++ (ProtectedUInt d) { return (ProtectedUInt)(d.Value + 1); }
	public static ProtectedUInt operator -- (ProtectedUInt d) { return (ProtectedUInt)(d.Value - 1); }

	public static implicit operator uint(ProtectedUInt d)
	{
		return d.Value;
	}
	public static implicit operator ProtectedUInt(uint d)
	{
		return new ProtectedUInt(d);
	}
}
