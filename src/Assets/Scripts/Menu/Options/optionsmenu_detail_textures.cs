/*
 * HALF/FULL arrow over the saved TextureQuality index; base setup runs first, then this list and
 * the saved index replace the defaults.
 */
using UnityEngine;

public class optionsmenu_detail_textures : optionsmenu_detail_base
{
	private void Start()
	{
		base.Start ();
		options = new string[] {"HALF","FULL"};
		textmesh.text = options[SaveManager.GetInt("TextureQuality")];
		currentSelection = SaveManager.GetInt("TextureQuality");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown ();
		SaveManager.SetInt("TextureQuality",currentSelection);
	}
}
