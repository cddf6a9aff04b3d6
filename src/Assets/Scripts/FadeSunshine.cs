/*
 * Fades the Sunshine scatter intensity to zero while the player is inside this trigger, and back
 * to its first value when the player leaves. Each fade takes 1.5 seconds and starts from whatever
 * value is current. The sunshine property finds the Sunshine on first use and caches its intensity
 * at that moment as the value to restore.
 */
using UnityEngine;
using System.Collections;

public class FadeSunshine : MonoBehaviour
{
	private Sunshine sunshineData;
	
	private Sunshine sunshine
	{
		get 
		{
			if(sunshineData == null)
			{
				sunshineData = FindObjectOfType(typeof(Sunshine)) as Sunshine;
				sunshineIntensity = sunshineData.ScatterIntensity;
			}
			
			return sunshineData;
		}
	}
	
	private float sunshineIntensity;
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player) 
		{
			// Stopping the running fade first keeps an enter fade and an exit fade from writing
			// the intensity in the same frames.
			StopAllCoroutines();
			StartCoroutine(FadeSunshineEffects(true));
		}
	}
	
	private void OnTriggerExit(Collider other)
	{
		if(other.gameObject == Game.player) 
		{
			StopAllCoroutines();
			StartCoroutine(FadeSunshineEffects(false));
		}
	}
	
	private IEnumerator FadeSunshineEffects(bool toggle)
	{	
		float shaftIntensity 		= sunshine.ScatterIntensity;
		
		float startTime = Time.time;
		
		while(((Time.time - startTime) / 1.5f) < 1)
		{
			float lerp;
			
			if(toggle) 
			{
				lerp 				= Mathf.Lerp(shaftIntensity, 0, (Time.time - startTime) / 1.5f);
			}
			else
			{
				lerp 				= Mathf.Lerp(shaftIntensity, sunshineIntensity, (Time.time - startTime) / 1.5f);
			}
		
			sunshine.ScatterIntensity 	= lerp;
			
			yield return null;
		}
	}
}
