/*
 * Two-state LOW/HIGH arrow for the saved "Aniso" index; each click cycles it and writes the new
 * index back.
 */
using UnityEngine;

public class optionsmenu_aniso : optionsmenu_base
{
	private void Start()
	{
		base.Start ();
		options = new string[] {"LOW","HIGH"};
		currentSelection = SaveManager.GetInt("Aniso");
		textmesh.text = options[SaveManager.GetInt("Aniso")];
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown ();
		SaveManager.SetInt("Aniso",currentSelection);
	}
}
