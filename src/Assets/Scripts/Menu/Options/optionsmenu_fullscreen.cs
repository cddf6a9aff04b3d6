/*
 * ON/OFF arrow for the saved "Fullscreen" index; each click cycles it and saves the result.
 */
using UnityEngine;

public class optionsmenu_fullscreen : optionsmenu_base
{
	private void Start()
	{
		base.Start ();
		textmesh.text = options[SaveManager.GetInt("Fullscreen")];
		currentSelection = SaveManager.GetInt("Fullscreen");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown ();
		SaveManager.SetInt("Fullscreen",currentSelection);
	}
}
