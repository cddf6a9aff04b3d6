// Stand-in for Unity's Bounds (UnityEngine): an axis-aligned box (center, extents).
using System;

namespace UnityEngine
{
	public struct Bounds
	{
		Vector3 m_Center;
		Vector3 m_Extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			m_Center = center;
			m_Extents = size * 0.5f;
		}

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 extents { get { return m_Extents; } set { m_Extents = value; } }
		public Vector3 size { get { return m_Extents * 2f; } set { m_Extents = value * 0.5f; } }
		public Vector3 min { get { return m_Center - m_Extents; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return m_Center + m_Extents; } set { SetMinMax(min, value); } }

		public void SetMinMax(Vector3 min, Vector3 max)
		{
			m_Extents = (max - min) * 0.5f;
			m_Center = min + m_Extents;
		}

		public void Encapsulate(Vector3 point)
		{
			SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point));
		}

		public void Encapsulate(Bounds b)
		{
			Encapsulate(b.min);
			Encapsulate(b.max);
		}

		public void Expand(float amount)
		{
			m_Extents += new Vector3(amount, amount, amount) * 0.5f;
		}

		public void Expand(Vector3 amount)
		{
			m_Extents += amount * 0.5f;
		}

		public bool Contains(Vector3 p)
		{
			Vector3 a = min;
			Vector3 b = max;
			return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
		}

		public bool Intersects(Bounds o)
		{
			Vector3 a = min, b = max, oa = o.min, ob = o.max;
			return a.x <= ob.x && b.x >= oa.x && a.y <= ob.y && b.y >= oa.y && a.z <= ob.z && b.z >= oa.z;
		}

		public float SqrDistance(Vector3 p)
		{
			return (ClosestPoint(p) - p).sqrMagnitude;
		}

		internal Vector3 ClosestPoint(Vector3 p)
		{
			return Vector3.Min(Vector3.Max(p, min), max);
		}

		public bool IntersectRay(Ray ray)
		{
			float d;
			return IntersectRay(ray, out d);
		}

		public bool IntersectRay(Ray ray, out float distance)
		{
			float tmin = float.NegativeInfinity;
			float tmax = float.PositiveInfinity;
			Vector3 a = min, b = max;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i];
				float d = ray.direction[i];
				if (Math.Abs(d) < 1E-12f)
				{
					if (o < a[i] || o > b[i])
					{
						distance = 0f;
						return false;
					}
					continue;
				}
				float t1 = (a[i] - o) / d;
				float t2 = (b[i] - o) / d;
				if (t1 > t2)
				{
					float t = t1; t1 = t2; t2 = t;
				}
				tmin = Math.Max(tmin, t1);
				tmax = Math.Min(tmax, t2);
			}
			if (tmax < tmin || tmax < 0f)
			{
				distance = 0f;
				return false;
			}
			distance = Math.Max(tmin, 0f);
			return true;
		}

		public static bool operator ==(Bounds a, Bounds b) { return a.center == b.center && a.extents == b.extents; }
		public static bool operator !=(Bounds a, Bounds b) { return !(a == b); }

		public override bool Equals(object other)
		{
			return other is Bounds && this == (Bounds)other;
		}

		public override int GetHashCode()
		{
			return m_Center.GetHashCode() ^ (m_Extents.GetHashCode() << 2);
		}

		public override string ToString()
		{
			return string.Format("Center: {0}, Extents: {1}", m_Center, m_Extents);
		}
	}
}
