// Stand-in for Unity's script attributes (UnityEngine): inspector markers, and RequireComponent for AddComponent.
using System;

namespace UnityEngine
{
	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type[] types;

		public RequireComponent(params Type[] types)
		{
			this.types = types;
		}
	}
}
