/*
 * On the player's first entry, starts music1 at full volume after a random delay (15 to 20 seconds
 * by default), then removes this component.
 */
using UnityEngine;
using System.Collections;

public class StartSlenderMusic : MonoBehaviour {

	private bool isActive = false;
	public float delaymin = 15f;
	public float delaymax = 20f;
	
	private IEnumerator OnTriggerEnter (Collider other) {
		if(other.gameObject==Game.player && !isActive) {
			isActive = true;
			yield return new WaitForSeconds(Random.Range(delaymin, delaymax));
			Game.audioEngine.music1.Play(1.0f, null, string.Empty, 500f, false);
			Destroy(this);
		}
	}
}
