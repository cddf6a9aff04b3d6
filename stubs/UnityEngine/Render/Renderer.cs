// Stand-in for Unity's renderers (UnityEngine): they keep their settings and materials; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = new Material[0];
		int owner;

		// Drawn by some camera: enabled, active, and its box in the view of an enabled camera that draws its layer.
		public bool isVisible
		{
			get
			{
				if (!enabled || !gameObject.activeInHierarchy)
					return false;
				foreach (Camera cam in Engine.Live<Camera>())
					if (cam.enabled && (cam.cullingMask & (1 << gameObject.layer)) != 0 && InView(cam, bounds))
						return true;
				return false;
			}
		}

		static bool InView(Camera cam, Bounds b)
		{
			for (int i = 0; i < 9; i++)
			{
				Vector3 corner = i == 8 ? b.center : Bounds.Corner(b.center, b.extents, i);
				Vector3 v = cam.WorldToViewportPoint(corner);
				if (v.z > cam.nearClipPlane && v.z < cam.farClipPlane && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f)
					return true;
			}
			return false;
		}

		// The art's size is unknown: a unit box at the object, scaled with it.
		public Bounds bounds
		{
			get { return new Bounds(transform.position, transform.lossyScale); }
		}

		public Material material
		{
			get { return materials[0]; }
			set
			{
				mats = new Material[] { value };
				owner = GetInstanceID();
			}
		}

		// As in Unity, the first use gives this renderer its own copies (also after Instantiate copied the fields).
		public Material[] materials
		{
			get
			{
				if (owner != GetInstanceID())
				{
					Material[] own = new Material[Mathf.Max(1, mats.Length)];
					for (int i = 0; i < own.Length; i++)
						own[i] = i < mats.Length && mats[i] != null ? new Material(mats[i]) : new Material((Shader)null);
					mats = own;
					owner = GetInstanceID();
				}
				return (Material[])mats.Clone();
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}
}
