/*
 * When the player leaves this trigger, a glitch effect plays and the player is moved back to the
 * "Teleport" object, turned to its yaw while the camera's pitch is kept.
 */
using UnityEngine;

public class CreepyDontLeaveMe : MonoBehaviour {
	
	private GameObject teleport;
	
	void Start() {
		teleport = GameObject.Find("Teleport");
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject == Game.player) {
			Game.glitch.GlitchEffect(0.3f, 500f);
			Game.player.transform.position = teleport.transform.position;
			Game.camscript.SetAngle((teleport.transform.localEulerAngles.y), Game.camscript.Angle.y);
		}
	}
}
