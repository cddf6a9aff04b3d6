/*
 * Subscribes to the click event of every listed door. Once the doors counter is at least 12, any
 * click moves Slender to the position and rotation of this object's first child and enables him.
 */
using UnityEngine;

public class CreepyLockInRoom : MonoBehaviour {
	
	public interaction_player_clickdoor[] doors;
	
	void Start() {
		foreach(interaction_player_clickdoor door in doors) {
			door._DoorClicked += OnDoorClicked;
		}
	}
	
	private void OnDoorClicked(bool clicked) {
		if(CreepyPastaStates.doors >= 12) {
			Game.slender.transform.position = transform.GetChild(0).position;
			Game.slender.transform.rotation = transform.GetChild(0).rotation;
			Game.slender.isEnabled(true);
		}
	}
}
