/*
 * Specializes Decals by overriding its renderer factory hook, so each renderer this component
 * attaches to a GameObject is a DS_DecalsMeshRenderer.
 */
using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_Decals : Decals {

	protected override DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(
		GameObject a_GameObject) {
		DecalsMeshRenderer decalsMeshRenderer = a_GameObject.AddComponent<DS_DecalsMeshRenderer>();
		return decalsMeshRenderer;
	}
}
