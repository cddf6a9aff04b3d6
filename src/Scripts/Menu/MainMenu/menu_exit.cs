using UnityEngine;

/// <summary>
/// The "exit" menu entry in the main menu.
/// </summary>
public class menu_exit : menu_base
{
		/// <summary>
		/// Raises the mouse down event.
		/// </summary>
		public override void OnMouseDown ()
		{
				// Asks for confirmation and passes QuitManager.Quit as the callback for the
				// choice.
				GlobalMessagePopup.DisplayMessage("Are you sure you want to quit?",
					"Yes",
					"No",
					QuitManager.Quit);
		}
}
