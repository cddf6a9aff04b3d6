/*
 * ON/OFF arrow for the saved MouseInvert index, saved after every click.
 */
using UnityEngine;

public class optionsmenu_mouseinvert : optionsmenu_base
{
	public void Start()
	{
		base.Start();
		textmesh.text = options[SaveManager.GetInt("MouseInvert")];
		currentSelection = SaveManager.GetInt("MouseInvert");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown ();
		SaveManager.SetInt("MouseInvert",currentSelection);
	}
}
