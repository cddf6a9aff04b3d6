using UnityEngine;

//Tints the distant stand-in terrain meshes, e.g. to night once the gas canister is taken.
public class ChangeFakeTerrainColor : MonoBehaviour
{
	public Color nightTimeColor;

	public void SetFakeTerrainColor(Color color)
	{
		foreach(Renderer r in GetComponentsInChildren<Renderer>())
		{
			r.material.color = color;
		}
	}
}
