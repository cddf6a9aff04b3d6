// Stand-in for Edelweiss Decal System (asset): the base components that the game's DS_* classes derive from; no decal meshes are built.
using UnityEngine;

namespace Edelweiss.DecalSystem
{
	public abstract class Decals : MonoBehaviour
	{
		protected abstract DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject);
	}

	public abstract class SkinnedDecals : MonoBehaviour
	{
		protected abstract SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject);
	}

	public class DecalsMeshRenderer : MonoBehaviour
	{
	}

	public class SkinnedDecalsMeshRenderer : MonoBehaviour
	{
	}

	public class DecalProjectorComponent : MonoBehaviour
	{
	}

	public class DecalProjectorGroup : MonoBehaviour
	{
	}

	public class SkinnedDecalProjectorComponent : MonoBehaviour
	{
	}

	public class SkinnedDecalProjectorGroup : MonoBehaviour
	{
	}
}
