/*
 * Every half second, checks each scene light against the player's position and fades it in or out,
 * by intensity or by range. The sun, the flashlight and excluded lights are skipped. The intensity
 * and range each light had at Start are the targets for fading back in. The fading list keeps a
 * light to one fade at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LightManager : MonoBehaviour 
{
	/// <summary>
	/// Lights farther than this from the player fade out; it is also the raycast length for the
	/// line-of-sight check.
	/// </summary>
	public float	importantlightDistance 	= 50.0f;
	public float	fadeTime 				= 1.0f;
	
	/// <summary>
	/// True fades light range, false fades intensity.
	/// </summary>
	public bool 	fadeRanges 				= false;
	
	/// <summary>
	/// Extra distance added to a light's range inside which it is always on.
	/// </summary>
	public float 	lightPadding 			= 0.0f;
	
	public Light[]	excludeFromSystem;
	
	/// <summary>
	/// Layers the line-of-sight raycast can hit.
	/// </summary>
	public LayerMask mask;
	
	private List<Light> fading = new List<Light>();

	
	IEnumerator Start () 
	{
		// Lights are collected once, so lights created later are not managed.
		Light[] 	lights 			= FindObjectsOfType(typeof(Light)) as Light[];
		float[] 	intensities 	= new float[lights.Length];
		float[] 	ranges 			= new float[lights.Length];
		
		var playerTransform 		= Game.player.transform;

		for(int i = 0; i < lights.Length; i++)
		{
			ranges[i] 		   = lights[i].range;
			intensities[i] 	   = lights[i].intensity;
			
			// Skipped lights are nulled rather than removed so indices keep matching the
			// intensities and ranges arrays.
			if(lights[i] == Game.sun.light || lights[i] == Game.flashlight.light)
			{
				lights[i] = null;
				continue;
			}
			
			foreach(Light excludeLight in excludeFromSystem)
			{
				if(lights[i] == excludeLight) 
				{
					lights[i] = null;
					break;
				}
			}
		}
		
		var hit 					= new RaycastHit();
		
		while(true)
		{
			for(int i = 0; i < lights.Length; i++)
			{
				if(lights[i] == null || !lights[i].enabled || !lights[i].gameObject.activeInHierarchy) continue;
				
				var lightPosition 	= lights[i].transform.position;
				float distance		= Vector3.Distance(lightPosition, playerTransform.position);	
				
				// Example: range 10 and padding 2 turn the light on at 11 units; with
				// importantlightDistance 50, a player at 30 is decided by a raycast, and a ray
				// that hits nothing leaves the light unchanged.
				if(distance < ranges[i] + lightPadding)
				{
					AlterLight(lights[i], intensities[i], ranges[i], true);
				}
				else if(distance > importantlightDistance)
				{
					AlterLight(lights[i], intensities[i], ranges[i], false);
				}
				else if(Physics.Raycast(lightPosition, playerTransform.position - lightPosition, out hit, importantlightDistance, mask))
				{
					if(hit.collider.gameObject == Game.player)
					{
						AlterLight(lights[i], intensities[i], ranges[i], true);
					}
					else
					{	
						AlterLight(lights[i], intensities[i], ranges[i], false);
					
					}
				}
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	private void AlterLight(Light light, float intensity, float range, bool toggle)
	{
		if(toggle)
		{
			if(fadeRanges && light.range < range)
			{
				StartCoroutine(FadeRange(light, range, true));
			}
			else if(!fadeRanges && light.intensity < intensity)
			{
				StartCoroutine(FadeLight(light, intensity, true));
			}
			
			// Every turn-on request forces per-pixel rendering, even if no fade starts.
			light.renderMode = LightRenderMode.ForcePixel;
		}
		else
		{
			if(fadeRanges && light.range > 0.0f)
			{
				StartCoroutine(FadeRange(light, range, false));
			}
			else if(!fadeRanges && light.intensity > 0.0f)
			{
				StartCoroutine(FadeLight(light, intensity, false));
			}
		}
	}
	
	IEnumerator FadeLight(Light light, float intensity, bool toggle)
	{
		// A request for a light already fading is dropped, so a turn-off arriving during a turn-on
		// fade waits for a later check.
		if(fading.Contains(light)) yield break;
		fading.Add(light);
		
		float startTime = Time.time;
		
		while(true)
		{
			if(light != null)
			{
				if(toggle && light.intensity >= intensity) break;
				else if(!toggle && light.intensity <= 0.0f) break;
			}
			else break;
			
			if(toggle)
			{
				// The fade always starts from 0, not the current intensity; with fadeTime 1, half
				// a second in gives half the target. Lerp clamps t, so the target is reached and
				// the check above ends the loop.
				light.intensity = Mathf.Lerp(0.0f, intensity, (Time.time-startTime)/fadeTime);
			}
			else
			{
				light.intensity = Mathf.Lerp(intensity, 0.0f, (Time.time-startTime)/fadeTime);
			}
			
			
			if((Time.time-startTime)/fadeTime == 1.0f) break;
			yield return null;
		}
		// A faded-out light stays enabled with intensity or range 0.
		fading.Remove(light);
	}
	
	IEnumerator FadeRange(Light light, float range, bool toggle)
	{
		if(fading.Contains(light)) yield break;
		fading.Add(light);
		
		float startTime = Time.time;
		
		while(true)
		{
			if(light != null)
			{
				if(toggle && light.range >= range) break;
				else if(!toggle && light.range <= 0.0f) break;
			}
			else break;
			
			if(toggle)
			{
				light.range = Mathf.Lerp(0.0f, range, (Time.time-startTime)/fadeTime);
			}
			else
			{
				light.range = Mathf.Lerp(range, 0.0f, (Time.time-startTime)/fadeTime);
			}
			
			
			if((Time.time-startTime)/fadeTime == 1.0f) break;
			yield return null;
		}
		fading.Remove(light);
	}
}
