/*
 * LOW/HIGH arrow for the saved ShaderQuality index; base setup runs first, then this list replaces
 * the defaults.
 */
using UnityEngine;

public class optionsmenu_shaders : optionsmenu_base
{
	private void Start()
	{
		base.Start();
		options = new string[] {"LOW","HIGH"};
		textmesh.text = options[SaveManager.GetInt("ShaderQuality")];
		currentSelection = SaveManager.GetInt("ShaderQuality");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown();
		SaveManager.SetInt("ShaderQuality",currentSelection);
	}
}
