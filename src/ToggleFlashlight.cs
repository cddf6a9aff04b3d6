/*
 * Turns the flashlight on when the player enters this trigger, and leaves it on if it is already
 * lit.
 */
using UnityEngine;

public class ToggleFlashlight : MonoBehaviour {
    void OnTriggerEnter(Collider other) {
        if(other.gameObject == Game.player) {
            if(!Game.flashlight.isOn()) {
                Game.flashlight.ToggleFlashlight();
            }
        }
    }
}
