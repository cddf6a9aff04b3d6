/*
 * Finds the LoadingScreen at click time and loads scene index 1 through it.
 */
using UnityEngine;

public class purchasemenu_return : purchasemenu_base
{
	public override void OnMouseDown()
	{
		loader = (LoadingScreen)FindObjectOfType(typeof(LoadingScreen));
		loader.Load(1, LoadingScreen.loadScreens.DEFAULT, true, 0.01f, 0, true, string.Empty);
	}
}
