/*
 * Back entry with its own hover texture; a click clears hover and returns to the main menu.
 */
using UnityEngine;

public class menu_back : menu_base
{
		protected new void Start ()
		{
				base.Start ();
				mouseovertex = Resources.Load ("Textures/Menu/backover") as Texture2D;
		}
	

		public override void OnMouseDown ()
		{
				base.OnMouseExit ();
				menuManager.SwitchMenu (menu_manager.menus.MAIN);

		}
}
