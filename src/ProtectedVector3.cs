/*
 * Keeps a Vector3 as three ints, each holding the raw bits of one float component XORed with a
 * single per-instance secret from 嗔.喏(). Value unmasks and reinterprets all three on every read.
 * The nested Convertor overlays a float and an int at the same offset, so masking acts on exact
 * bit patterns rather than numeric values. Equality between protected instances works on masked
 * bits without decoding. Equality with a float or Vector3 works on decoded components, and
 * arithmetic results and conversions from Vector3 are created under a new secret.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using IxmeVanUnityTools;
using Object = System.Object;

[Serializable]
public struct ProtectedVector3 : IEquatable<ProtectedVector3>, IDisposable
{
	[HideInInspector][SerializeField] private int _value1;
	[HideInInspector][SerializeField] private int _value2;
	[HideInInspector][SerializeField] private int _value3;
	/// <summary>
	/// All three components share this secret. The setter of Value reuses it, and only construction
	/// draws a new one.
	/// </summary>
	[HideInInspector][SerializeField] private int _secret;
	
	/// <summary>
	/// Writing Value and reading I0, or the reverse, converts a float to its 32-bit pattern and
	/// back without any numeric rounding.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	private struct Convertor
	{
		[FieldOffset(0)] internal float Value;
		[FieldOffset(0)] internal int I0;

		/// <summary>
		/// The field not being set is assigned first so the struct is fully assigned before the
		/// real value overwrites the shared bytes.
		/// </summary>
		public Convertor(float f) { I0 = 0; Value = f; }
		public Convertor(int i) { Value = 0; I0 = i; }
	}

	/// <summary>
	/// Never use this.
	/// </summary>
	internal ProtectedVector3(float value = 0)
	{
		// Every component gets the same value, so new ProtectedVector3(1f) decodes to (1, 1, 1).
		this._secret = 嗔.喏();
		this._value1 = new Convertor(value).I0 ^ _secret;
		this._value2 = new Convertor(value).I0 ^ _secret;
		this._value3 = new Convertor(value).I0 ^ _secret;
	}

	/// <summary>
	/// Never use this.
	/// </summary>
	internal ProtectedVector3(float x, float y, float z)
	{
		// Each component is masked separately with the same secret, so equal components such as
		// (3, 3, 0) produce equal masked ints.
		this._secret = 嗔.喏();
		this._value1 = new Convertor(x).I0 ^ _secret;
		this._value2 = new Convertor(y).I0 ^ _secret;
		this._value3 = new Convertor(z).I0 ^ _secret;
	}

	/// <summary>
	/// Never use this.
	/// </summary>
	internal ProtectedVector3(Vector3 value)
	{
		this._secret = 嗔.喏();
		this._value1 = new Convertor(value.x).I0 ^ _secret;
		this._value2 = new Convertor(value.y).I0 ^ _secret;
		this._value3 = new Convertor(value.z).I0 ^ _secret;
	}

	internal Vector3 Value
	{
		// Each masked int is XORed with the secret and read back as a float. Since XOR undoes
		// itself, the original bits return exactly, including -0f and NaN.
		get => new Vector3(new Convertor(_value1 ^ _secret).Value, new Convertor(_value2 ^ _secret).Value, new Convertor(_value3 ^ _secret).Value);
		set
		{
			this._value1 = new Convertor(value.x).I0 ^ _secret;
			this._value2 = new Convertor(value.y).I0 ^ _secret;
			this._value3 = new Convertor(value.z).I0 ^ _secret;
		}
	}

	// ========================================
	// Overrides
	// ========================================

	public void Dispose()
	{
		// Zeroing every field makes each component decode from bit pattern 0, so a disposed
		// instance reads as (0, 0, 0).
		this._secret = 0;
		this._value1 = 0;
		this._value2 = 0;
		this._value3 = 0;
	}

	public override string ToString()
	{
		return this.Value.ToString();
	}

	public string ToString(String format)
	{
		return this.Value.ToString(format);
	}

	public override int GetHashCode()
	{
		// Hashes the decoded vector, so two instances holding the same components under different
		// secrets hash alike.
		return this.Value.GetHashCode();
	}

	/// <summary>
	/// For protected instances, v._value1 ^ this._secret ^ v._secret re-masks v's bits under this
	/// secret. Equality holds only if all three bit patterns match, so 0f and -0f differ here but
	/// are equal through the Vector3 branch.
	/// </summary>
	public override bool Equals(Object obj)
	{
		// Explicit cast
		if (obj is ProtectedVector3 v)
		{
			return this._value1 == (v._value1 ^ this._secret ^ v._secret) && this._value2 == (v._value2 ^ this._secret ^ v._secret) && this._value3 == (v._value3 ^ this._secret ^ v._secret);
		}

		// Implicit, allows pd == 5
		// A float matches only when all three components equal it, so (2, 2, 2) equals 2f and (2,
		// 2, 3) does not.
		if (obj is float f)
			return this.Value.x == f && this.Value.y == f && this.Value.z == f;
		if (obj is Vector3 vector)
			return this.Value == vector;
		
		return false;
	}

	// ========================================
	// Operators
	// ========================================

	bool IEquatable<ProtectedVector3>.Equals(ProtectedVector3 v)
	{
		return this._value1 == (v._value1 ^ this._secret ^ v._secret) && this._value2 == (v._value2 ^ this._secret ^ v._secret) && this._value3 == (v._value3 ^ this._secret ^ v._secret);
	}

	public static bool operator == (ProtectedVector3 val1, ProtectedVector3 val2)
	{
		if ((object)val1 == null && (object)val2 == null)
			return true;

		return val1.Equals(val2);
	}

	public static bool operator != (ProtectedVector3 val1, ProtectedVector3 val2)
	{
		if ((object)val1 == null && (object)val2 == null)
			return false;

		return !val1.Equals(val2);
	}

	/// <summary>
	/// An int literal binds to this float overload rather than the Object one, so pd == 5 compares
	/// against 5f.
	/// </summary>
	public static bool operator == (ProtectedVector3 val1, float val2) { return val1.Equals(val2); }
	public static bool operator != (ProtectedVector3 val1, float val2) { return !val1.Equals(val2); }
	public static bool operator == (ProtectedVector3 val1, Vector3 val2) { return val1.Equals(val2); }
	public static bool operator != (ProtectedVector3 val1, Vector3 val2) { return !val1.Equals(val2); }
	public static bool operator == (float val2, ProtectedVector3 val1) { return val1.Equals(val2); }
	public static bool operator != (float val2, ProtectedVector3 val1) { return !val1.Equals(val2); }
	/// <summary>
	/// Any other argument is boxed and sent to Equals(object), which returns false for every type
	/// except ProtectedVector3, float and Vector3.
	/// </summary>
	public static bool operator ==(ProtectedVector3 val1, Object val2) { return val1.Equals(val2); }
	public static bool operator !=(ProtectedVector3 val1, Object val2) { return !val1.Equals(val2); }
	
	/// <summary>
	/// Computes on decoded vectors, and the result gets a fresh secret through the Vector3
	/// constructor.
	/// </summary>
	public static ProtectedVector3 operator + (ProtectedVector3 f1, ProtectedVector3 f2) { return new ProtectedVector3(f1.Value + f2.Value); }
	public static ProtectedVector3 operator - (ProtectedVector3 f1, ProtectedVector3 f2) { return new ProtectedVector3(f1.Value - f2.Value); }

	public static implicit operator Vector3(ProtectedVector3 d)
	{
		return d.Value;
	}
	/// <summary>
	/// Every conversion from a Vector3 draws a new secret, so converting the same vector twice
	/// gives different masked fields that still compare equal.
	/// </summary>
	public static implicit operator ProtectedVector3(Vector3 d)
	{
		return new ProtectedVector3(d);
	}
}
