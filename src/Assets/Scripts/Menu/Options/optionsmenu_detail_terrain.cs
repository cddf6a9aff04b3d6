/*
 * Three-level arrow for the saved TerrainDetail index, linked to the forward shadows arrow found
 * in Awake.
 */
using UnityEngine;

public class optionsmenu_detail_terrain : optionsmenu_detail_base
{
	optionsmenu_detail_shadows shadows;
	
	private void Awake()
	{
		base.Awake ();
		foreach (optionsmenu_detail_shadows opt in FindObjectsOfType(typeof(optionsmenu_detail_shadows)))
			if (opt.dir == true)
				shadows = opt;
	}
	
	private void Start()
	{
		base.Start();
		options = new string[] {"HIGH","MEDIUM","LOW"};
		textmesh.text = options[SaveManager.GetInt("TerrainDetail")];
		currentSelection = SaveManager.GetInt("TerrainDetail");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown ();
		SaveManager.SetInt("TerrainDetail",currentSelection);
		// Raising terrain above LOW while shadows are LOW moves shadows to MEDIUM: 0 plus its
		// forward step gives 1. Shadows then leaves terrain alone, since it is no longer 2.
		if (currentSelection < 2 && shadows.currentSelection == 2)
		{
			shadows.currentSelection = 0;
			shadows.OnMouseDown();
		}
	}
}
