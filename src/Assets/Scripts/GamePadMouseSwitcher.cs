/*
 * Switches menus between mouse and gamepad by turning the colliders of every menu_base in the
 * scene on or off. mouseInput marks mouse mode: a left click enters it, the gamepad select button
 * leaves it, and a change of active menu or a lost game clears it. Colliders are changed only when
 * at least one joystick name is reported.
 */
using UnityEngine;

public class GamePadMouseSwitcher : MonoBehaviour 
{
	
	private bool mouseInput = false;
	private menu_manager menuManager;
	GameObject activeMenu;
	
	
	void Start () 
	{
		menuManager = GetComponent<menu_manager>();
	}
	
	
	void Update () 
	{
		// Acts only in menus, on pause or after losing; during normal play it returns at once.
		if(Game.values != null && !Game.controls.isPaused() && !Game.view.lost) 
		{
			return;	
		}
		
		if (menuManager==null) 
		{
			// Falls back to a scene-wide search when this object has no menu_manager.
			menuManager = FindObjectOfType (typeof (menu_manager)) as menu_manager;
		}
		
		if (menuManager!=null) 
		{
			//if the menu changes re-enable input
			if (menuManager.activeMenu != activeMenu)
			{
				activeMenu = menuManager.activeMenu;
				mouseInput=false;
			}
			
		}
		
		//if were in the game we want mouse only
		if(Game.values != null && Game.view.lost) 
		{
			mouseInput=false;	
		}
			
		if (Input.GetMouseButton (0) && mouseInput==false) 
		{
            if(Debug.isDebugBuild) Debug.Log("mouse input detected" );
			mouseInput=true;
			
			if(Input.GetJoystickNames().Length > 0)
			{
	        if(Debug.isDebugBuild) Debug.Log("mouse input detected p2" );
				//allow mouse control and disable gp
				menu_base [] allmenuoptions = (menu_base [])FindObjectsOfType(typeof(menu_base));
				
				foreach (menu_base n in allmenuoptions)
				{
					n.collider.enabled=true;	
				}
			}
		}
		
		//we can switch back by pressing the select button
		if ( input_manager.JoystickSelectDown() && mouseInput == true)
		{
			
			mouseInput=false;
			if(Input.GetJoystickNames().Length > 0)
			{
				menu_base [] allmenuoptions = (menu_base [])FindObjectsOfType(typeof(menu_base));
				
				foreach (menu_base n in allmenuoptions)
				{
					n.collider.enabled=false;	
				}
			}	
		}
	}
}
