/*
 * Confirms with a popup; on Yes, LoadMainMenu loads GameManager.lvl_mainMenu through Game.Load.
 */
using UnityEngine;
using static DebugScript;

public class pausemenu_mainmenu : pausemenu_base
{
	public override void OnMouseDown()
	{	
		GlobalMessagePopup.DisplayMessage("Are you sure you want to exit to the main menu?\nProgress for this level will not be saved.", "Yes", "No", LoadMainMenu, null);
	}

	void LoadMainMenu()
	{
		Game.Load(GameManager.lvl_mainMenu, LoadingScreen.loadScreens.DEFAULT, true, 0.01f, 0.0f, true, string.Empty);
	}
}
