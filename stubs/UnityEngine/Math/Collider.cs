// Stand-in for Unity's colliders (UnityEngine): world boxes that the stand-in physics tests against.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get; set; }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null)
					{
						return body;
					}
				}
				return null;
			}
		}

		public Bounds bounds
		{
			get { return WorldBounds(); }
		}

		internal virtual Bounds WorldBounds()
		{
			Vector3 center;
			Vector3 extents;
			LocalBox(out center, out extents);
			return WorldBox(transform.localToWorldMatrix, center, extents);
		}

		// The box in the object's own space; a collider without a shape of its own is a unit box scaled by the object.
		internal virtual void LocalBox(out Vector3 center, out Vector3 extents)
		{
			center = Vector3.zero;
			extents = new Vector3(0.5f, 0.5f, 0.5f);
		}

		internal static Bounds WorldBox(Matrix4x4 m, Vector3 center, Vector3 extents)
		{
			Vector3 e = new Vector3(
				Math.Abs(m.m00) * extents.x + Math.Abs(m.m01) * extents.y + Math.Abs(m.m02) * extents.z,
				Math.Abs(m.m10) * extents.x + Math.Abs(m.m11) * extents.y + Math.Abs(m.m12) * extents.z,
				Math.Abs(m.m20) * extents.x + Math.Abs(m.m21) * extents.y + Math.Abs(m.m22) * extents.z);
			return new Bounds(m.MultiplyPoint3x4(center), e * 2f);
		}

		internal bool Usable
		{
			get { return this != null && m_Enabled && gameObject.activeInHierarchy; }
		}

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			return bounds.ClosestPoint(position);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override void LocalBox(out Vector3 c, out Vector3 extents)
		{
			c = center;
			extents = size * 0.5f;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;

		internal override void LocalBox(out Vector3 c, out Vector3 extents)
		{
			c = center;
			extents = new Vector3(radius, radius, radius);
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;

		internal override void LocalBox(out Vector3 c, out Vector3 extents)
		{
			c = center;
			extents = new Vector3(radius, radius, radius);
			extents[direction] = Math.Max(height * 0.5f, radius);
		}
	}

	public class MeshCollider : Collider
	{
	}

	public class TerrainCollider : Collider
	{
	}
}
