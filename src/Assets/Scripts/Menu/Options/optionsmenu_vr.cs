/*
 * ON/OFF arrow for the saved VREnabled flag; a click passes the new index to GameManager.ToggleVR
 * and reloads the current level.
 */
using UnityEngine;
using static DebugScript;

public class optionsmenu_vr : optionsmenu_base
{
	private void Start()
	{
		base.Start();
		textmesh.text = options[SaveManager.GetInt("VREnabled")];
		currentSelection = SaveManager.GetInt("VREnabled");
		
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown();
		GameManager.ToggleVR(currentSelection);
		DebugConsole.Load(Application.loadedLevel, LoadingScreen.loadScreens.DEFAULT, true, 0.01f, 0, true, string.Empty);
	}
}
