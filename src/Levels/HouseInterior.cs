/*
 * Dims the outdoor lighting while the player is inside this trigger and restores it when the
 * player leaves, fading sun intensity and Sunshine scatter over 1.5 seconds. The first entry also
 * swaps scenery and sets the clue objective. Both trigger handlers stop any running fade before
 * starting a new one, so an enter fade and an exit fade never fight over the same values.
 */
using UnityEngine;
using System.Collections;

public class HouseInterior : MonoBehaviour
{
    public GameObject car;
    public GameObject tree;
    public GameObject fence;
    public GameObject trees;
    public bool enterFirstTime = true;

    private float sunshineIntensity;
    private Sunshine sunshineData;
    /// <summary>
    /// Finds Sunshine on first use and records its scatter intensity at that moment; fading back
    /// out restores that value.
    /// </summary>
    private Sunshine sunshine
    {
        get
        {
            if (sunshineData == null)
            {
                sunshineData = FindObjectOfType(typeof(Sunshine)) as Sunshine;
                sunshineIntensity = sunshineData.ScatterIntensity;
            }
            return sunshineData;
        }
    }

    void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player)
		{
            StopAllCoroutines();
			StartCoroutine(FadeSunshine(true));
            if (enterFirstTime)
            {
                ObjectiveManager.SetObjective(ObjectiveManager.objectives.FINDCLUES, false);
                car.SetActive(false);
                tree.SetActive(false);
                fence.SetActive(true);
                // Drops the trees group 54 units; enterFirstTime keeps this from being applied
                // twice.
                trees.transform.position += new Vector3(0, -54, 0);
                enterFirstTime = false;
            }
		}
	}

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject == Game.player)
        {
            StopAllCoroutines();
            StartCoroutine(FadeSunshine(false));
        }
    }
	
	private IEnumerator FadeSunshine(bool toggle)
	{
        if (!toggle)
        {
            Game.sun.enabled = true;
        }
		float lightIntensity = Game.sun.intensity;
		float shaftIntensity = sunshine.ScatterIntensity;
		float startTime = Time.time;
        while ((Time.time - startTime) / 1.5f < 1.0f)
        {
            float intensity;
            float light;
            if (toggle)
            {
                intensity = Mathf.Lerp(shaftIntensity, 0, (Time.time - startTime) / 1.5f);
                light = Mathf.Lerp(0.5f, 0, (Time.time - startTime) / 1.5f);
            }
            else
            {
                intensity = Mathf.Lerp(shaftIntensity, sunshineIntensity, (Time.time - startTime) / 1.5f);
                light = Mathf.Lerp(lightIntensity, 0.5f, (Time.time - startTime) / 1.5f);
            }
            sunshine.ScatterIntensity = intensity;
            // Sun intensity stays between 0.005 and 1. The sun is switched off only after a
            // fade-in ends, and it is switched on before a fade-out begins so the rise is visible.
            Game.sun.intensity = Mathf.Clamp(light, 0.005f, 1);
            yield return null;
        }
        if (toggle)
            Game.sun.enabled = false;
    }
}
