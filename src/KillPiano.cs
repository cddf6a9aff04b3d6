/*
 * When the player enters, a playing jarring piano is cut off with a hit note; otherwise the hit
 * plays once with 90% chance.
 */
using UnityEngine;

public class KillPiano : MonoBehaviour {
    /// <summary>
    /// Set only by the random branch, so that branch plays at most once per instance.
    /// </summary>
    bool played;
	void OnTriggerEnter(Collider other) {
		if(other.gameObject == Game.player) {
            if (Game.audioEngine.jarringpiano.isPlaying()) {
                Game.audioEngine.jarringpiano.Stop();
                Game.audioEngine.jarringpianohit.Play(1.0f, this.gameObject);
            } else if(Random.value>0.1f && !played) {
                played = true;
                Game.audioEngine.jarringpianohit.Play(1.0f, this.gameObject);
            }
		}
	}
}
