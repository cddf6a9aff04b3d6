/*
 * ON/OFF arrow for the saved "Bloom" index; each click cycles it and saves the result.
 */
using UnityEngine;

public class optionsmenu_bloom : optionsmenu_base
{
	private void Start()
	{
		base.Start();
		textmesh.text = options[SaveManager.GetInt("Bloom")];
		currentSelection = SaveManager.GetInt("Bloom");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown();
		SaveManager.SetInt("Bloom",currentSelection);
	}
}
