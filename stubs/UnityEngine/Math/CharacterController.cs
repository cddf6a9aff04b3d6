// Stand-in for Unity's CharacterController (UnityEngine): an upright box that slides against other colliders.
using System;

namespace UnityEngine
{
	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	public class CharacterController : Collider
	{
		public Vector3 center { get; set; }
		public float height { get; set; } = 2f;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		internal override Bounds WorldBounds()
		{
			Vector3 s = transform.lossyScale;
			// There is no radius setting here, so the half-width is fixed at 0.5 times the larger
			// horizontal scale, while Unity's radius is settable.
			float r = 0.5f * Math.Max(Math.Abs(s.x), Math.Abs(s.z));
			float h = Math.Max(height * Math.Abs(s.y) * 0.5f, r);
			return new Bounds(transform.TransformPoint(center), new Vector3(r, h, r) * 2f);
		}

		public CollisionFlags Move(Vector3 motion)
		{
			if (!Usable)
			{
				return CollisionFlags.None;
			}
			Vector3 before = transform.position;
			CollisionFlags flags = Physics.MoveBox(this, null, bounds, ref motion);
			transform.position = before + motion;
			float dt = Time.deltaTime;
			velocity = dt > 0f ? motion / dt : Vector3.zero;
			isGrounded = (flags & CollisionFlags.Below) != 0;
			Physics.SendTouches();
			return flags;
		}
	}
}
