/*
 * Tab that clears its hover state and opens the scrapbook extras.
 */
using UnityEngine;

public class tab_scrapbook : tab_base {

	public override void OnMouseDown(){
		base.OnMouseExit();
		menuManager.SwitchMenu(menu_manager.menus.EXTRAS_SCRAPBOOK);
	}
}
