/*
 * Click handler that returns immediately when running in the editor.
 */
using UnityEngine;

public class purchasemenu_buy : purchasemenu_base
{
	public override void OnMouseDown()
	{
		if (Application.isEditor)
			return;
	}
}
