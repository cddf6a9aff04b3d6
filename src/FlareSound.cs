/*
 * Starts the shared flare sound, tagged "flare", on this object when it first starts.
 */
using UnityEngine;

public class FlareSound : MonoBehaviour {
    void Start() {
        Game.audioEngine.flare.Play(1.0f, this.gameObject, "flare", 50f);
    }
}
