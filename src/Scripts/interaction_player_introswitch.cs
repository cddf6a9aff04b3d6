/*
 * Light switch for the intro. Start hides the V-Light 1 child of each listed light, along with
 * that child's Light-bearing children. The first click plays the generator sound and starts one
 * Flicker coroutine per hidden Light. Each Flicker turns its light back on after a random delay,
 * runs a temporary flicker component, then restores the original intensity. It repeats a round
 * with a 20% chance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class interaction_player_introswitch : interaction_player_object 
{
    public GameObject[] lights;
    private List<GameObject> m_vlights;
    private bool on;

    private void Start()
    {
        base.Start();
        m_vlights = new List<GameObject>();

        cHighlightColor = cObjectiveColor;
        _ObjectClicked = new ObjectClickedEvent(OnObjectClicked);

        foreach(GameObject light in lights)
        {
            // Each listed light needs a direct child named V-Light 1; FindChild returns null
            // otherwise.
            GameObject vLight = light.transform.FindChild("V-Light 1").gameObject;
            vLight.SetActive(false);
            m_vlights.Add(vLight);

            foreach(Transform subLight in vLight.transform)
                if (subLight.light != null) subLight.gameObject.SetActive(false);
        }
    }

    private void OnObjectClicked(bool pbClicked)
    {
        if (pbClicked)
        {
            // Only the first click acts.
            if (on) return;
            on = true;
            audioEngine.generator.Play(1f, gameObject);

            for(int i = 0; i < m_vlights.Count; i++)
                foreach(Transform light in m_vlights[i].transform)
                    if (light.light != null)
                        StartCoroutine(Flicker(light.gameObject));
        }
    }

    private IEnumerator Flicker(GameObject light)
    {
        // Cached because the added flicker component changes the intensity; it is put back once
        // that component is gone.
        float intensityCache = light.light.intensity;

        bool repeat = false;
        do
        {
            yield return new WaitForSeconds(Random.Range(0.25f, 2f));
            
            // The parent group is reactivated first, since an inactive parent keeps this light
            // hidden and Die may have switched it off in an earlier round.
            light.transform.parent.gameObject.SetActive(true);
            light.SetActive(true);
            if (Random.value > 0.5f)
                Game.audioEngine.flicker.Play(0.5f, light, string.Empty);

            light_effects_flicker flicker = light.AddComponent<light_effects_flicker>();
            flicker.fMaxIntensity = 1;
            flicker.fMinIntensity = 0.5f;
            flicker.fMinSpeed = 0.5f;
            flicker.fMaxSpeed = 0.1f;

            // Only from the second round on, with a 50% roll, the whole V-Light group is switched
            // off; a later round, if any, turns it back on.
            if (repeat && Random.value > 0.5f) Die(light.transform.parent);
            
            yield return new WaitForSeconds(Random.Range(0.5f, 2.5f));
          
            Destroy(flicker);
            // Destroy takes effect at the end of the frame, so the intensity is restored a frame
            // later, after the component has stopped.
            yield return null;
            light.light.intensity = intensityCache;

            yield return new WaitForSeconds(Random.Range(5, 10));
            repeat = true;
        } while(Random.value > 0.8f);
    }

    private void Die(Transform light)
    {
        light.gameObject.SetActive(false);
        foreach(Transform subLight in light)
            if (subLight.light != null) subLight.gameObject.SetActive(false);
    }
}
