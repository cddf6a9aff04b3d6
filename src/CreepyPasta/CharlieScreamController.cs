/*
 * Plays a fast scream at the player while any comehither object is within 15 units of them, then
 * waits a random cooldown before checking again.
 */
using UnityEngine;
using System.Collections;

public class CharlieScreamController : MonoBehaviour {
	
	private comehither[] tentacles;
	
	public float screamMaxCooldown = 5f;
	public float screamMinCooldown = 10f;
	
	private IEnumerator Start() {
		while(tentacles == null) {
			tentacles = UnityEngine.Object.FindObjectsOfType(typeof(comehither)) as comehither[];
			yield return new WaitForSeconds(4f);
		}
		while(true) {
			foreach(comehither tentacle in tentacles) {
				if(Vector3.Distance(tentacle.transform.position, Game.player.transform.position) < 15f) {
					// The scream only plays for entangled values 0 to 2. The loop below ends once
					// entangled goes above 3 or below 0, so at exactly 3 it keeps checking without
					// playing.
					if(Game.view.entangled < 3 && Game.view.entangled > -1)
					Game.audioEngine.charliescreamfast.Play(1f, Game.player, string.Empty, 500f, false);
					break;
				}
			}
			
			if(Game.view.entangled > 3 || Game.view.entangled < 0) break;
			yield return new WaitForSeconds(Random.Range(screamMinCooldown, screamMaxCooldown));
		}
	}
}
