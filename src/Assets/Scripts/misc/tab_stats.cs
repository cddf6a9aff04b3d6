/*
 * Tab that clears its hover state and opens the stats extras.
 */
using UnityEngine;

public class tab_stats : tab_base {

	public override void OnMouseDown(){
		base.OnMouseExit();
		menuManager.SwitchMenu(menu_manager.menus.EXTRAS_STATS);
	}
}
