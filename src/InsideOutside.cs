using UnityEngine;
using System.Collections;

/// <summary>
/// Switches the wind between indoor and outdoor layers as the object named FPS crosses this
/// trigger, and tells the ambient script whether the player is outside.
/// </summary>
public class InsideOutside : MonoBehaviour {
	
	AmbientScript ambiance;
	ClipContainer outsidewind;
	ClipContainer insidewind;
	public float faderate = 0.01f;
	
	void OnEnable() 
	{
		StartCoroutine(Init());
	}

	/// <summary>
	/// References are read one frame after enabling; until then both triggers fail their null
	/// checks and do nothing.
	/// </summary>
	IEnumerator Init()
	{
		yield return null;

		outsidewind = Game.audioEngine.outsidewind;
		insidewind = Game.audioEngine.factorybass;
		ambiance = GameObject.Find("FPS/AmbientSounds").GetComponent<AmbientScript>();
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if ((other.name.Equals("FPS")) && (insidewind != null)) 
		{
			insidewind.Play(1f,null,string.Empty,500f);
			// Entering plays the factory bass at full volume as the inside layer.
			ambiance.outside = false;
		}
		
	}
	
	void OnTriggerExit(Collider other) 
	{
		if ((other.name == "FPS") && (outsidewind != null)) 
		{
			// The outside wind restarts at the ambient script's current wind volume.
			outsidewind.Play(ambiance.windvolume,null,string.Empty,500f);
			// While the fire flag is set, the player is not marked as outside even after leaving.
			if(!ambiance.fire)
				ambiance.outside = true;
		}
	}
}
