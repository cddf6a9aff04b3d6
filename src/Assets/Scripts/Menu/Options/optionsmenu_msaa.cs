/*
 * Four-way anti-aliasing arrow (OFF, SSAA, DLAA, NFAA) whose index 0–3 is read from and saved to
 * MSAA.
 */
using UnityEngine;

public class optionsmenu_msaa : optionsmenu_base
{	
	private void Start()
	{
		base.Start();
		options = new string[] {"OFF", "SSAA", "DLAA", "NFAA"};
		textmesh.text = options[SaveManager.GetInt("MSAA")];
		currentSelection = SaveManager.GetInt("MSAA");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown();
		SaveManager.SetInt("MSAA",currentSelection);
	}
}
