/*
 * On the player's first entry, plays the scared sound once at 0.3 volume after a random delay,
 * then removes this component so it cannot fire again.
 */
using UnityEngine;
using System.Collections;

public class StartScaredKidSounds : MonoBehaviour {
	
	private bool isActive = false;
	public float delaymin = 1f;
	public float delaymax = 3f;
	
	private IEnumerator OnTriggerEnter (Collider other) {
		if(other.gameObject == Game.player && !isActive) {
			isActive = true;
			yield return new WaitForSeconds(Random.Range(delaymin, delaymax));
			Game.audioEngine.scared.Play(0.3f, null, string.Empty, 500f, false);
			Destroy(this);
		}
	}
}
