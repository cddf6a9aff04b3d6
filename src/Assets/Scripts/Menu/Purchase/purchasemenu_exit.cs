/*
 * Quits the application through QuitManager on click.
 */
using UnityEngine;

public class purchasemenu_exit : purchasemenu_base
{
	public override void OnMouseDown()
	{
		QuitManager.Quit();
	}
}
