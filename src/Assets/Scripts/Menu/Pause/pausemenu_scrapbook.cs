/*
 * Clears the hover look, then switches the menu manager to the scrapbook.
 */
using UnityEngine;

public class pausemenu_scrapbook : pausemenu_base
{
	public override void OnMouseDown()
	{
		base.OnMouseExit();
		menuManager.SwitchMenu(menu_manager.menus.EXTRAS_SCRAPBOOK);
	}
}
