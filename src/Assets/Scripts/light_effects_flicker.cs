using UnityEngine;

public class light_effects_flicker : MonoBehaviour {
	
	public float fMinSpeed = 0.0f;      	  // Minimum length a flicker lasts
	public float fMaxSpeed = 0.0f;			  // Maximum length a flicker lasts
	
	public float fMaxIntensity = 0.0f; 	  	  // Light with attribute script flicker max intensity
	public float fMinIntensity = 0.0f; 	  	  // Light with attribute script flicker min intensity
	
	public bool	audio;
	
	private float fFlickerSpeed;	  	  	  // How long this instance flickers
	private float fStartTime;
	
	private string ID;
	
	// Use this for initialization
	private void Start () 
	{
		// Initial
		ID 								= "light" + name + Random.Range(0, 99); 
		fStartTime 						= Time.time;
		fFlickerSpeed 					= GetFlickerSpeed ();
	}
	
	private void FixedUpdate () 
	{
		// A new intensity is picked once the current flicker's random duration has elapsed.
		if(fStartTime + fFlickerSpeed < Time.time) 
		{	
			float f 					= Random.Range (fMinIntensity, fMaxIntensity);
			
			if(audio) {
			
			// Sound plays only for values in the lower half of the range, and then with about a 5%
			// chance, and only if this ID isn't already playing.
			if((f - fMinIntensity) < (fMaxIntensity - f) && !Game.audioEngine.flicker.isPlaying(ID) && Random.value > 0.95f ){
				Game.audioEngine.flicker.Play(1, gameObject, ID, 500, true);
			}
			
			}
			
			light.intensity 	= f;
			fStartTime 			= Time.time;
			fFlickerSpeed 		= GetFlickerSpeed ();
		}
	}
	
	private float GetFlickerSpeed () {	
		return Random.Range (fMinSpeed, fMaxSpeed);
	}
}
