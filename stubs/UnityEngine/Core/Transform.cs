// Stand-in for Unity's Transform (UnityEngine): the hierarchy with real position, rotation and scale maths.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 lp = Vector3.zero, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		internal Transform par;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform()
		{
		}

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return (object)par != null ? par.TransformPoint(lp) : lp; }
			set { lp = (object)par != null ? par.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return (object)par != null ? par.rotation * lr : lr; }
			set { lr = (object)par != null ? Quaternion.Inverse(par.rotation) * value : value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// This multiplies scales axis by axis and ignores rotation, so under a rotated parent with
		/// non-uniform scale it differs from Unity.
		/// </summary>
		public Vector3 lossyScale { get { return (object)par != null ? Vector3.Scale(par.lossyScale, ls) : ls; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Unity 4: setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return par; }
			set
			{
				if ((object)value == par || ((object)value != null && value.IsChildOf(this)))
					return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				bool was = go.activeInHierarchy;
				if ((object)par != null)
					par.children.Remove(this);
				par = value;
				if ((object)value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = (object)value != null ? value.lossyScale : Vector3.one;
				ls = new Vector3(Divide(s.x, ps.x), Divide(s.y, ps.y), Divide(s.z, ps.z));
				if (was != go.activeInHierarchy)
				{
					if (was)
						Engine.Deactivate(go);
					else
						Engine.Activate(go);
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			// An index out of range throws ArgumentOutOfRangeException from the list here, where
			// Unity throws a UnityException.
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		// A path of child names ("a/b"), inactive children included.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0)
					continue;
				Transform next = null;
				foreach (Transform child in t.children)
					if (child.go.name == part)
					{
						next = child;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public bool IsChildOf(Transform parent)
		{
			for (Transform t = this; (object)t != null; t = t.par)
				if ((object)t == parent)
					return true;
			return false;
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = lp + lr * Vector3.Scale(ls, p);
			return (object)par != null ? par.TransformPoint(q) : q;
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = Quaternion.Inverse(lr) * (((object)par != null ? par.InverseTransformPoint(p) : p) - lp);
			return new Vector3(Divide(q.x, ls.x), Divide(q.y, ls.y), Divide(q.z, ls.z));
		}

		public void Rotate(float x, float y, float z)
		{
			lr = lr * Quaternion.Euler(x, y, z);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero)
				rotation = Quaternion.LookRotation(d);
		}

		static float Divide(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}
	}
}
