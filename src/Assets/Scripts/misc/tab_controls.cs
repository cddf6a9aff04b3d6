/*
 * Tab that clears its hover state and opens the controls options.
 */
using UnityEngine;

public class tab_controls : tab_base {

	public override void OnMouseDown(){
		base.OnMouseExit();
		menuManager.SwitchMenu(menu_manager.menus.OPTIONS_CONTROLS);
	}
}
