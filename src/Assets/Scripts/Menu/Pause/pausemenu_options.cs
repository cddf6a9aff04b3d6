/*
 * Clears the hover look, then switches to the gameplay options menu.
 */
using UnityEngine;

public class pausemenu_options : pausemenu_base
{
	public override void OnMouseDown()
	{
		base.OnMouseExit();
		menuManager.SwitchMenu(menu_manager.menus.OPTIONS_GAMEPLAY);
	}
}
