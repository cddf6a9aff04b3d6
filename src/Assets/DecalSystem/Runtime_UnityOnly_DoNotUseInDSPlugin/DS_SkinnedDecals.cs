/*
 * Specializes SkinnedDecals by overriding its renderer factory hook, so the renderer it attaches
 * to a GameObject is a DS_SkinnedDecalsMeshRenderer, returned as its base type.
 */
using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_SkinnedDecals : SkinnedDecals {

	protected override SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(
		GameObject a_GameObject) {
		SkinnedDecalsMeshRenderer skinnedDecalsMeshRenderer =
			a_GameObject.AddComponent<DS_SkinnedDecalsMeshRenderer>();
		return skinnedDecalsMeshRenderer;
	}
}
