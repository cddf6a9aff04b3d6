/*
 * OFF/60FPS/30FPS arrow whose index is read from and saved to VSync on each click.
 */
using UnityEngine;

public class optionsmenu_vsync : optionsmenu_base
{
	private void Start()
	{
		base.Start();
		options = new string[] {"OFF","60FPS","30FPS"};
		textmesh.text = options[SaveManager.GetInt("VSync")];
		currentSelection = SaveManager.GetInt("VSync");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown();
		SaveManager.SetInt("VSync",currentSelection);
	}
}
