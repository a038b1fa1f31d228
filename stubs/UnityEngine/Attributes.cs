// Stands in for the Unity engine (headless): SerializeField, the attribute the NGUI stand-ins put on
// their private fields (Instantiate copies serialized fields).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
