/*
 * Runs a chain of collectible trinkets: a trinket flagged first starts twinkling, and clicking one
 * picks it up and starts the next one twinkling.
 */
using UnityEngine;
using System.Collections;


public class interaction_player_trinket : interaction_player_object {
	
	public bool first = false;
	public bool distort = false;
	public GameObject nextTrinket;
	
	private ParticleEmitter particles;
	private Light light;	
	private bool activated = false;	
	
	void Start () 
	{		
		base.Start();
		
		light = GetComponentInChildren<Light>();
		light.enabled = false;
		particles = GetComponentInChildren<ParticleEmitter>();
		particles.maxEmission = 0f;
		
		if(first)
			Twinkle();
	}
	
	void OnEnable()
	{			
		cHighlightColor = cObjectiveColor;
		_ObjectClicked = new ObjectClickedEvent(OnObjectClicked);
	}
	
	void OnObjectClicked( bool pbClicked )
	{
		if (pbClicked)
		{
			if(nextTrinket != null)
			{
				nextTrinket.GetComponent<interaction_player_trinket>().Twinkle();
			}
			
			audioEngine.key.Play(1, null, string.Empty, 500f, false);

			// The picked-up trinket is moved to the world origin rather than destroyed.
			transform.position = Vector3.zero;
		}
	}
	
	public void Twinkle()
	{
		if(!activated)
		{
			StartCoroutine(TwinkleEffect());
		}
		// activated stops repeat calls from starting a second twinkle loop.
		activated = true;
	}
	
	IEnumerator TwinkleEffect()
	{
		// Repeats forever: waits a random 3 to 6 whole seconds (the integer Range excludes 7),
		// then flashes the light and particles for 0.1s with either the normal or the warped
		// sound.
		while(true)
		{
			yield return new WaitForSeconds(Random.Range(3,7));
			light.enabled = true;			
			particles.maxEmission = 100; 
			if(distort)
			{
				audioEngine.POIWarped.Play(1, gameObject, string.Empty, 500f, false);
			}
			else
			{
				audioEngine.POI.Play(1, gameObject, string.Empty, 500f, false);
			}
			yield return new WaitForSeconds(0.1f);			
			light.enabled = false;			
			particles.maxEmission = 0;			
		}
		
	}

}
