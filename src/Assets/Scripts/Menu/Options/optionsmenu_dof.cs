/*
 * ON/OFF arrow for the saved "DOF" index; each click cycles it and saves it.
 */
using UnityEngine;

public class optionsmenu_dof : optionsmenu_base
{
	private void Start()
	{
		base.Start();
		textmesh.text = options[SaveManager.GetInt("DOF")];
		currentSelection = SaveManager.GetInt("DOF");
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown();
		SaveManager.SetInt("DOF",currentSelection);
	}
}
