/*
 * On the player's first entry, waits a random delay and activates the Tentacles object. Five
 * seconds later it starts raising the speed of every comehither by 0.1 each second, without end.
 */
using UnityEngine;
using System.Collections;

public class InitializeTentacles : MonoBehaviour {
	
	public GameObject Tentacles;
	
	private comehither[] tentacles;
	
	private bool isActive = false;
	public float delaymin = 5f;
	public float delaymax = 10f;
	
	private IEnumerator OnTriggerEnter (Collider other) {
		if(other.gameObject==Game.player && !isActive) {
			// isActive stops a second entry from starting another sequence during the wait.
			isActive = true;
			yield return new WaitForSeconds(Random.Range(delaymin, delaymax));
			Tentacles.SetActive(true);
			// The search runs after activation because FindObjectsOfType returns only active
			// objects.
			tentacles = UnityEngine.Object.FindObjectsOfType(typeof(comehither)) as comehither[];
			yield return new WaitForSeconds(5f);
			while(true) {
				yield return new WaitForSeconds(1);
				foreach(comehither tentacle in tentacles) {
					tentacle.speed += 0.1f;
				}
			}
		}
	}
}
