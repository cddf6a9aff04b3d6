using UnityEngine;

/// <summary>
/// The "credits" menu entry in the main menu.
/// </summary>
public class menu_credits : menu_base
{
		/// <summary>
		/// Raises the mouse down event.
		/// </summary>
		public override void OnMouseDown ()
		{
				// Loads the credits scene directly, without the loading screen.
				Application.LoadLevel(GameManager.lvl_credits);
		}
}
