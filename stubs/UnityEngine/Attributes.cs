// Stand-in for Unity's UnityEngine: the field attributes that src/ uses. In Unity they steer the
// inspector and serialization; here they only mark the fields.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
