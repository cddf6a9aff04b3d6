/*
 * Maps the saved MouseSensitivity float to four labels by subtracting 2, so 3.0 shows MEDIUM. Each
 * click saves the index plus 2, clamped to 1–5.
 */
using UnityEngine;

public class optionsmenu_detail_mousesensitivity : optionsmenu_detail_base
{
	public void Start()
	{
		base.Start ();
		options = new string[] {"LOW","MEDIUM","HIGH","VERY HIGH"};
		textmesh.text = options[(int)Mathf.Clamp(SaveManager.GetFloat("MouseSensitivity")-2,0,3)];
		currentSelection = (int)SaveManager.GetFloat("MouseSensitivity")-2;
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown ();
		SaveManager.SetFloat("MouseSensitivity",Mathf.Clamp(currentSelection+2,1,5));
	}
}
