/*
 * ON/OFF arrow for the saved "CamBlur" index; base setup runs first, then the saved index replaces
 * it.
 */
using UnityEngine;

public class optionsmenu_camblur : optionsmenu_base
{
	private void Start()
	{
		base.Start ();
		options = new string[] {"OFF","ON"};
		textmesh.text = options[SaveManager.GetInt("CamBlur")];
		currentSelection = SaveManager.GetInt("CamBlur");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown();
		SaveManager.SetInt("CamBlur",currentSelection);
	}
}
