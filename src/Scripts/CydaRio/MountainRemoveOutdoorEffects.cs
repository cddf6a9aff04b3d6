/*
 * When any collider enters, hides the cloned background terrain if it is found and turns off the
 * Sunshine components on the camera and in the scene.
 */
using UnityEngine;

public class MountainRemoveOutdoorEffects : MonoBehaviour
{
    void OnTriggerEnter()
    {
        var backgroundTerrain = GameObject.Find("Terrain_04_Flashback_Background Terrain Large(Clone)");

        if (backgroundTerrain != null)
            backgroundTerrain.SetActive(false);

        Game.cam.GetComponent<SunshineCamera>().enabled = false;
        GameObject.Find("Sunshine").GetComponent<Sunshine>().enabled = false;
    }
}
