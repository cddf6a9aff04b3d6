/*
 * Picks up the Kate tape unless the player already carries the Homestead tape; either way it snaps
 * a door shut behind the player.
 */
using UnityEngine;

public class interaction_player_vhstape : interaction_player_object {
	
		
	// Use this for initialization
	void Start () 
	{				
		base.Start();
		cHighlightColor = cObjectiveColor;
	}

	public override void PlayerClicked()
	{
		CloseDoorBehindPlayer();
		
		if(inventory_player_manager.HasItem("HomesteadTape"))
		{
			Game.gamegui.InitializeGUI("twotapes", 3f, GUIManager.displayanimations.FADEINOUT, 1);
		}	
		else
		{
			audioEngine.genericpickupsound.Play(1, null, string.Empty, 500f, false);
			inventory_player_manager.AddItem("KateTape");	
			gamegui.InitializeGUI("katetape", 3f, GUIManager.displayanimations.FADEINOUT, 1);				
			transform.position = Vector3.zero;							
		}
	}
	
	/// <summary>
	/// Copies the position and rotation of the closed-door marker onto the door; it is static so it
	/// can be called without an instance.
	/// </summary>
	public static void CloseDoorBehindPlayer()
	{
		Transform door = GameObject.Find("MetalWall_Door_Close").transform;
		Transform doorClose = GameObject.Find("MetalWall_Door_Closed").transform;
		door.rotation = doorClose.rotation;
		door.position = doorClose.position;
	}		
}
