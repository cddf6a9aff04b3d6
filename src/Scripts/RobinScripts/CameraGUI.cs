/*
 * Switches the GUI camera to its play display. The GUI_Rec renderer gets the play texture, is
 * scaled up 1.5 times and is shifted 0.02 left in world x, while every other child renderer is
 * hidden. Each call scales and shifts again.
 */
using UnityEngine;

public static class CameraGUI
{
	public static void ChangeToPlayMode() 
	{
		Texture newTex 				= Resources.Load("Textures/Camera/play", typeof(Texture)) as Texture;
		
		foreach(Renderer r in Game.guicam.GetComponentsInChildren<Renderer>()) 
		{
			if(r.name == "GUI_Rec")
			{
				r.material.SetTexture("_MainTex", newTex);
				
				r.transform.localScale 			= r.transform.localScale * 1.5f;
				
				r.transform.position 			= r.transform.position - new Vector3(0.02f, 0, 0);
			}
			else
			{
				r.enabled 						= false;
			}
		}
	}
}
