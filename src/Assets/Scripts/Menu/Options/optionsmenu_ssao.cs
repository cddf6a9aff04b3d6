/*
 * ON/OFF arrow for the saved SSAO index, saved after every click.
 */
using UnityEngine;

public class optionsmenu_ssao : optionsmenu_base
{
	private void Start()
	{
		base.Start();
		textmesh.text = options[SaveManager.GetInt("SSAO")];
		currentSelection = SaveManager.GetInt("SSAO");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown();
		SaveManager.SetInt("SSAO",currentSelection);
	}
}
