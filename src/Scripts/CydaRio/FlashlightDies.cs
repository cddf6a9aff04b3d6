/*
 * When the player enters, barricades and closes the door behind them and makes the flashlight
 * flicker. Two seconds later it kills the flashlight by emptying the battery, disabling both
 * lights and switching it off if it is still on. The collider is disabled, so this happens once.
 */
using UnityEngine;

public class FlashlightDies : MonoBehaviour
{
    public GameObject closeDoor;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Game.player)
        {
            closeDoor.GetComponent<interaction_player_doorState>().bIsBarricaded = true;
            iTween.RotateTo(closeDoor, iTween.Hash("y", 91, "time", 1));
            collider.enabled = false;

            light_effects_flicker effect = Game.flashlight.gameObject.AddComponent<light_effects_flicker>();
            effect.fMaxIntensity = 1f;
            effect.fMaxSpeed = 1f;
            effect.fMinSpeed = 0.1f;
            effect.fMinIntensity = 0f;

            Invoke("FlashlightDead", 2f);
        }
    }

    void FlashlightDead()
    {
        Game.flashlight.fBatteryLife = 0f;
        Game.flashlight.light.enabled = false;
        Game.flashlight.rVolumeLight.enabled = false;
        
        if (Game.flashlight.isOn())
            Game.flashlight.ToggleFlashlight();
    }
}
