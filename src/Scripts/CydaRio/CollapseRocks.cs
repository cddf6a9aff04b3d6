/*
 * Runs a one-time collapse sequence when the player first enters this trigger. It hides the TV and
 * its shack, adds PlayWithTime to the player, lights the tower and three fire emitters, raises the
 * barricade, switches the ambience to fire, and shakes the camera with an earthquake sound. Start
 * finds the emitters and barricade by name, so those objects must exist, and it hides the light
 * and barricade until the trigger fires.
 */
using System.Collections;
using UnityEngine;

public class CollapseRocks : MonoBehaviour
{
    public GameObject TV;
    public GameObject TVShack;
    public GameObject towerfirelight;

    private GameObject barricade;
    private FirePoints firepoints1;
    private FirePoints firepoints2;
    private FirePoints firepoints3;

    private bool triggered;

    void Start()
    {
        towerfirelight.SetActive(false);
        firepoints1 = GameObject.Find("Fire Emitter Large").GetComponent<FirePoints>();
        firepoints2 = GameObject.Find("Fire Emitter Medium").GetComponent<FirePoints>();
        firepoints3 = GameObject.Find("Fire Emitter Small").GetComponent<FirePoints>();
        barricade = GameObject.Find("Barricade");
        barricade.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.collider.gameObject == Game.player && !triggered)
        {
            triggered = true;
            StartCoroutine(SpawnAndDestroy());
        }
    }

    IEnumerator SpawnAndDestroy()
    {
        TV.SetActive(false);
        // Each yield null spreads the steps over separate frames.
        yield return null;

        TVShack.SetActive(false);
        yield return null;
        
        Game.player.AddComponent<PlayWithTime>();

        // turn on the fire
        towerfirelight.SetActive(true);
        yield return null;

        firepoints1.SpawnFire();
        firepoints2.SpawnFire();
        firepoints3.SpawnFire();
        yield return null;

        barricade.SetActive(true);
        yield return null;

        Game.ambiance.fire = true;
        Game.ambiance.PlaySound();

        // an earthquake occurs
        Game.camscript.DoEarthQuake(0.05f, 0.1f, 3f, 0.25f, 0.25f);
        Game.audioEngine.earthQuake.Play();

        // Disabling the collider, together with the triggered flag, keeps the sequence from
        // starting again.
        collider.enabled = false;
    }
}
