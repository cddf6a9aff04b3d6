/*
 * Once gamestate is 1 or more, the player entering this trigger barricades each listed door and
 * swings it shut with a bouncing rotation, starting each door half a second after the one before.
 */
using UnityEngine;
using System.Collections;

public class CreepyLockInHouse : MonoBehaviour {
	
	public interaction_player_clickdoor[] doors;
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject == Game.player && CreepyPastaStates.gamestate >= 1) {
			StartCoroutine(CloseDoors());
		}
	}

	private IEnumerator CloseDoors() {
		foreach(interaction_player_clickdoor door in doors) {
			door.bIsBarricaded = true;
			
			// When the tween completes, iTween sends "SlamDoor" to the door's own GameObject.
			iTween.RotateTo(door.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 4f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "SlamDoor"));
			
			yield return new WaitForSeconds(0.5f);
		}
	}
}
