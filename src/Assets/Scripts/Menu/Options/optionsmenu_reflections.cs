/*
 * ON/OFF arrow for the saved Reflections index, saved after every click.
 */
using UnityEngine;

public class optionsmenu_reflections : optionsmenu_base
{
	private void Start()
	{
		base.Start();
		textmesh.text = options[SaveManager.GetInt("Reflections")];
		currentSelection = SaveManager.GetInt("Reflections");
	}

	public override void OnMouseDown()
	{
		base.OnMouseDown();
		SaveManager.SetInt("Reflections",currentSelection);
	}
}
