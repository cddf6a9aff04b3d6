/*
 * A flashlight pickup. A click picks it up, toggles the light, spawns the key and enables the
 * player's shadow meshes when a Shadow child exists.
 */
using UnityEngine;

public class interaction_player_flashlight : interaction_player_object
{
	private void OnEnable()
	{
        cHighlightColor = cObjectiveColor;
        _ObjectClicked = OnObjectClicked;
	}
	
	private void OnObjectClicked(bool pbClicked)
	{
		if(pbClicked)
		{
			pickupObject("Flashlight");
			
			flashlight.ToggleFlashlight();
			
			iSpawnController.SpawnKey();
			
			// Without a Shadow child, no renderer changes.
			if(player.transform.FindChild("Shadow"))
				foreach(SkinnedMeshRenderer r in player.transform.FindChild("Shadow").GetComponentsInChildren<SkinnedMeshRenderer>())
					r.enabled = true;
		}
	}
}
