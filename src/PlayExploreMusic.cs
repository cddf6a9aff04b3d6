/*
 * Plays the isolate track when anything enters the trigger, then destroys this object so it plays
 * once.
 */
using UnityEngine;

public class PlayExploreMusic : MonoBehaviour {
    void OnTriggerEnter() {
        Game.audioEngine.isolate.Play();
        Destroy(this.gameObject);
    }
}
