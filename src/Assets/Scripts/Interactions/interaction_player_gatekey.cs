/*
 * A click picks up the key. It plays its sound, adds "Key" to the inventory, parks the object at
 * the world origin and shows a message.
 */
using UnityEngine;

public class interaction_player_gatekey : interaction_player_key 
{
	protected override void OnObjectClicked(bool pbClicked)
	{
		if(pbClicked)
		{
			audioEngine.key.Play();
			inventory_player_manager.AddItem("Key");
			transform.position = Vector3.zero;
			gamegui.InitializeGUI("gatekey", 3.0f, GUIManager.displayanimations.FADEINOUT, 1);
		}
	}
}
