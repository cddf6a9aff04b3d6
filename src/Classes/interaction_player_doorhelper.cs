using UnityEngine;

// Attach such objects within a rigidbody-type setup of a locked door, which uses a joint.

public class interaction_player_doorhelper : MonoBehaviour {
	public bool bisActive;
	
	public bool bFrontSide = true;
	
	void OnTriggerEnter(Collider other){
		// Only the player object named FPS sets the flag; other colliders are ignored.
		if(other.name == "FPS"){
			bisActive = true;
		}
	}
	void OnTriggerExit(Collider other){
		if(other.name == "FPS"){
			bisActive = false;
		}
	}
}
