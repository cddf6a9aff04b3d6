/*
 * When the player enters, makes the second trinket twinkle, stops every coroutine on the first,
 * and removes this component so it fires only once.
 */
using UnityEngine;

public class TrinketVolume : MonoBehaviour {
	
	public interaction_player_trinket FirstTrinket;
	public interaction_player_trinket SecondTrinket;
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject == Game.player) {
			SecondTrinket.Twinkle();
			FirstTrinket.StopAllCoroutines();
			Destroy(this);
		}
	}
}
