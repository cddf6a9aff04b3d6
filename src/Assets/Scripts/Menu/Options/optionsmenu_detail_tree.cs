/*
 * NEAR/FAR arrow over the saved TreeDetail index, saved again after every click.
 */
using UnityEngine;

public class optionsmenu_detail_tree : optionsmenu_detail_base
{
	private void Start()
	{
		base.Start ();
		options = new string[] {"NEAR","FAR"};
		textmesh.text = options[SaveManager.GetInt("TreeDetail")];
		currentSelection = SaveManager.GetInt("TreeDetail");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown ();
		SaveManager.SetInt("TreeDetail",currentSelection);
	}
}
