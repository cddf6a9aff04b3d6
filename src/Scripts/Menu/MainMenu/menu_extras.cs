using UnityEngine;

/// <summary>
/// The "extras" menu entry in the main menu.
/// </summary>
public class menu_extras : menu_base
{
		/// <summary>
		/// Raises the mouse down event.
		/// </summary>
		public override void OnMouseDown ()
		{
				// The extras menu opens on its scrapbook page.
				menuManager.SwitchMenu (menu_manager.menus.EXTRAS_SCRAPBOOK);
				base.OnMouseExit ();
		
		}
}
