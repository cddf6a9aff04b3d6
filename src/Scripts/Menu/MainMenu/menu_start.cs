using UnityEngine;

/// <summary>
/// The "Start" menu entry in the main menu.
/// </summary>
public class menu_start : menu_base
{
		/// <summary>
		/// Raises the mouse down event.
		/// </summary>
		public override void OnMouseDown ()
		{
				//if the game's loading, don't do anything.
				if (GameManager.loading) { return; }
				// Runs only while no load is in progress, so clicks during loading start nothing.
				Next();
		}
	
		/// <summary>
		/// Does what you expect.
		/// </summary>
		private void Next()
		{
				SaveManager.SetInt("1",1);
				loader.Load(GameManager.lvl_intro,LoadingScreen.loadScreens.DEFAULT,true,0.01f,0f);
		}
}
