/*
 * Three-level arrow for the saved ShadowQuality index, linked to the forward terrain arrow found
 * in Awake.
 */
using UnityEngine;

public class optionsmenu_detail_shadows : optionsmenu_detail_base
{
	optionsmenu_detail_terrain terrain;
	
	private void Awake()
	{
		base.Awake ();
		foreach (optionsmenu_detail_terrain opt in FindObjectsOfType(typeof(optionsmenu_detail_terrain)))
			if (opt.dir == true)
				terrain = opt;
	}
	
	private void Start()
	{
		base.Start ();
		options = new string[] {"HIGH","MEDIUM","LOW"};
		textmesh.text = options[SaveManager.GetInt("ShadowQuality")];
		currentSelection = SaveManager.GetInt("ShadowQuality");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown ();
		SaveManager.SetInt("ShadowQuality",currentSelection);
		// Picking LOW (2) also forces terrain to LOW. Terrain is preset to 1, and its forward
		// click steps it to 2 and saves it.
		if (currentSelection == 2 && terrain.currentSelection < 2)
		{
			terrain.currentSelection = 1;
			terrain.OnMouseDown();
		}
	}
}
