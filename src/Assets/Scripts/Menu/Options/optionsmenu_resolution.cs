/*
 * Lists every Screen.resolutions entry as a WIDTHXHEIGHT label and saves the chosen width and
 * height as ScreenWidth and ScreenHeight.
 */
using UnityEngine;

public class optionsmenu_resolution : optionsmenu_base
{
	private void Start()
	{
		options = new string[Screen.resolutions.Length];
		for (int i = 0; i < options.Length; i++)
		{
			options[i] = Screen.resolutions[i].width.ToString() + "X" + Screen.resolutions[i].height.ToString();
		}
		// options must be filled before base.Start, which indexes it for the label. The saved size
		// is then matched by text, which gives -1 when it is not in the list.
		base.Start ();
		textmesh.text = SaveManager.GetInt("ScreenWidth").ToString() + "X" + SaveManager.GetInt("ScreenHeight").ToString();
		currentSelection = System.Array.IndexOf(options, textmesh.text);
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown ();
		SaveManager.SetInt("ScreenWidth",Screen.resolutions[currentSelection].width);
		SaveManager.SetInt("ScreenHeight",Screen.resolutions[currentSelection].height);
	}
}
