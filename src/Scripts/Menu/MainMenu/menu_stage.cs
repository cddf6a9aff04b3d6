using UnityEngine;

/// <summary>
/// Allows the user to choose their level on the main menu.
/// </summary>
public class menu_stage : menu_base
{
		/// <summary>
		/// Raises the mouse down event.
		/// </summary>
		public override void OnMouseDown ()
		{
				base.OnMouseExit ();
				// Opens the level selection menu.
				menuManager.SwitchMenu (menu_manager.menus.STAGE);
		}
}
