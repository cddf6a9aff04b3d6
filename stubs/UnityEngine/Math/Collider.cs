// Stand-in for Unity's colliders (UnityEngine): world boxes that the stand-in physics tests against.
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
			Bounds b = new Bounds(transform.TransformPoint(center), Vector3.zero);
			for (int i = 0; i < 8; i++)
			{
				b.Encapsulate(transform.TransformPoint(Bounds.Corner(center, extents, i)));
			}
			return b;
		}

		// The box in the object's own space; a collider without a shape of its own is a unit box scaled by the object.
		internal virtual void LocalBox(out Vector3 center, out Vector3 extents)
		{
			center = Vector3.zero;
			extents = new Vector3(0.5f, 0.5f, 0.5f);
		}

		internal bool Usable
		{
			get { return this != null && m_Enabled && gameObject.activeInHierarchy; }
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
		public float radius { get; set; } = 0.5f;

		internal override void LocalBox(out Vector3 c, out Vector3 extents)
		{
			c = Vector3.zero;
			extents = new Vector3(radius, radius, radius);
		}
	}
}
