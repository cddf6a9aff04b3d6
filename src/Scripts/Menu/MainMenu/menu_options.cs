using UnityEngine;

/// <summary>
/// The "options" menu entry in the main menu.
/// </summary>
public class menu_options : menu_base
{
		/// <summary>
		/// Raises the mouse down event.
		/// </summary>
		public override void OnMouseDown ()
		{
				base.OnMouseExit ();
				// The options menu opens on its gameplay page.
				menuManager.SwitchMenu (menu_manager.menus.OPTIONS_GAMEPLAY);
		}
}
