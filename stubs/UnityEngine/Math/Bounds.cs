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
		public Vector3 extents { get { return m_Extents; } }
		public Vector3 min { get { return m_Center - m_Extents; } }
		public Vector3 max { get { return m_Center + m_Extents; } }

		public void Encapsulate(Vector3 point)
		{
			Vector3 lo = Vector3.Min(min, point);
			m_Extents = (Vector3.Max(max, point) - lo) * 0.5f;
			m_Center = lo + m_Extents;
		}

		public void Encapsulate(Bounds b)
		{
			Encapsulate(b.min);
			Encapsulate(b.max);
		}

		// Corner i (0..7) of the box of that center and extents.
		internal static Vector3 Corner(Vector3 center, Vector3 extents, int i)
		{
			return center + Vector3.Scale(extents, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1));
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
	}
}
