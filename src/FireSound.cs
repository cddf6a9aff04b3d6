/*
 * Starts the shared fire sound, tagged "fire", on this object when it first starts.
 */
using UnityEngine;

public class FireSound : MonoBehaviour {
    void Start() {
        Game.audioEngine.fire.Play(1.0f, this.gameObject, "fire", 50f);
    }
}
