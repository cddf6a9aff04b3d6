using UnityEngine;

// Alternate default object to interaction_player_pickup; sets a specified object to active state ; replaced by draggable objects and other
// non-item pickup type in-game objects.

public class interaction_player_canister : interaction_player_object {
	public interaction_player_canister(){

	}
	void OnEnable(){
		cHighlightColor = cObjectiveColor;
		_ObjectClicked += OnObjectClicked;
	}
	void OnObjectClicked(bool pbClicked){
		if(pbClicked) {
			audioEngine.pickup.Play(1,null, string.Empty, 500, false);
			pickupObject("Gas Canister");
			ChangeFakeTerrainColor c = GameObject.FindObjectOfType<ChangeFakeTerrainColor>();
			// The fake terrain is recoloured only when such an object exists in the scene; the
			// pickup and message happen either way.
			if(c != null){
				c.SetFakeTerrainColor(c.nightTimeColor);
			}
			gamegui.InitializeGUI("gascanisterpickup", 3, GUIManager.displayanimations.FADEINOUT);
		}
	}
}
