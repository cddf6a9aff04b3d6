/*
 * Crossfades the cellar ambience against the outside wind by how close the player is, using the
 * hit distance from TweenVolume. It also switches the general ambience script off while this
 * object is enabled and back on when it is disabled.
 */
using UnityEngine;

public class PlayDarkAmbiance : TweenVolume {

	private bool initialized;


	void Start()
	{

		player = Game.player;
		initialized = true;
		base.Start();
	}

	void OnEnable()
	{

		// In Unity, OnEnable runs before Start, so the first enable is skipped. Only later
		// re-enables schedule the ambience shutdown.
		if(!initialized)
			return;

		Invoke("DisableAmbiance",0.6f);


		if(!Game.audioEngine.cellarambiance.isPlaying(string.Empty))
			Game.audioEngine.cellarambiance.Play(0f,null,string.Empty,500f);
	}

	void OnDisable()
	{
		if(Game.ambiance != null)
			Game.ambiance.enabled = true; 
	}

	void Update()
	{

		base.Update();
		// For example, with an activation distance of 10 and a hit distance of 4, proximity is
		// 0.6. The cellar plays at 0.6 and the wind at 40 percent of its normal volume.
		float proximity = (activationDistance - hitDistance) / activationDistance;
		float cellarVolume = Mathf.Lerp(0f,1f,proximity);
		float windVolume = Mathf.Lerp(Game.ambiance.windvolume,0f,proximity);
		Game.audioEngine.cellarambiance.Volume(cellarVolume,string.Empty);
		Game.audioEngine.outsidewind.Volume(windVolume,string.Empty);
	}
	
	void DisableAmbiance()
	{
		Game.ambiance.CancelInvoke();
		Game.ambiance.enabled = false;
	}
}
