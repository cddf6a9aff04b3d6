/*
 * Asks for confirmation and calls QuitManager.Quit only when Yes is chosen.
 */
using UnityEngine;

public class pausemenu_exit : pausemenu_base
{
	public override void OnMouseDown()
	{
		GlobalMessagePopup.DisplayMessage("Are you sure you want to quit?\nQuitting will result in this level's progress being unsaved.", "Yes", "No", QuitManager.Quit, null);
	}
}
