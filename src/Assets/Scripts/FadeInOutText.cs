/*
 * Pulses the alpha of one child's material between transparent and opaque, one second each way.
 * Start waits 0.1 s, takes the last active child's material and sets startTime. Until then
 * startTime is 0 and Update does nothing. Reset flips direction once Mathf.Lerp reaches its
 * clamped end.
 */
using UnityEngine;
using System.Collections;

public class FadeInOutText : MonoBehaviour
{
	private IEnumerator Start () 
	{
		yield return new WaitForSeconds(0.1f);
		
		foreach (Transform t in transform) {
			if(t.gameObject.activeInHierarchy){
				matToFade = t.renderer.material;
			}
		}
		
		startTime = Time.time;
	}
	
	void Update () 
	{
		if(startTime == 0) 
		{
			return;
		}
		
		float lerp;
		
		if(direction) 
		{
			lerp = Mathf.Lerp(1, 0, (Time.time - startTime) / 1f);
			
			if(lerp == 0)
			{
				Reset();
			}
		}
		else
		{
			lerp = Mathf.Lerp(0, 1, (Time.time - startTime) / 1f);
			
			if(lerp == 1) 
			{
				Reset();
			}
		}
		
		matToFade.SetColor("_Color", new Color(1, 1, 1, lerp));
	}
	
	private void Reset()
	{
		direction = !direction;
		
		startTime = Time.time;
	}
	
	private Material matToFade;
	
	private float startTime;
	
	private bool direction;
}
