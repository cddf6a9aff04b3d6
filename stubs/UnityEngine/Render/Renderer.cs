// Stand-in for Unity's renderers (UnityEngine): they keep their settings and materials; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = new Material[0];
		int owner;

		public bool isVisible
		{
			get { return enabled && gameObject.activeInHierarchy; }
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
