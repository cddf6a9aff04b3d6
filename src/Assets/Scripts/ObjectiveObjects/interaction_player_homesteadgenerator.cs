/*
 * A generator that powers the homestead. Shortly after start it switches off the listed lights,
 * their child lights and the spawn-in objects. A click with a "Gas Canister" in the inventory
 * starts the generator sounds, destroys the blocking doors, enables the spawn-in objects and sets
 * each light flickering. Without fuel, a click shows a message and sets FINDGASCANISTER.
 */
using UnityEngine;
using System.Collections;

public class interaction_player_homesteadgenerator : interaction_player_object
{
	public Light[] lights;
	public GameObject[] doorsToOpen;
	public GameObject[] lightsToSpawnIn;
	public AudioSource siloMonster;

	private IEnumerator Start()
	{
		base.Start();

		// The lights stay in their scene state for the first 0.5 s.
		yield return new WaitForSeconds(0.5f);

		foreach(Light light in lights)
		{
			foreach(Transform child in light.transform)
			{
				if(child.light != null)
					child.light.enabled = false;
			}
			// This loop sits inside the light loop, so spawn-in objects are only deactivated when
			// lights has at least one entry.
			foreach(GameObject g in lightsToSpawnIn)
			{
				g.SetActive(false);
			}
			light.enabled = false;
		}
		cHighlightColor = cObjectiveColor;
	}
	
	public override void PlayerClicked()
	{
		if(bHighlightable)
		{
			// The canister is only checked, not removed from the inventory.
			if(inventory_player_manager.HasItem("Gas Canister"))
			{
				ObjectiveManager.SetObjective(ObjectiveManager.objectives.HOMESTEADCLUES, false);
                StartCoroutine(DelayedSounds());
				audioEngine.generatorstart.Play(1.0f, gameObject);
				audioEngine.generatorloop.Play(1.0f, gameObject);
				OpenDoors();
				// Cleared after starting, so the generator runs only once.
				bHighlightable = false;
				foreach(Light light in lights)
					StartCoroutine(Flicker(light));
				foreach(GameObject g in lightsToSpawnIn)
					g.SetActive(true);
			}
			else
			{
				gamegui.InitializeGUI("generatoroutoffuel", 3.0f, GUIManager.displayanimations.FADEINOUT, 1);
				ObjectiveManager.SetObjective(ObjectiveManager.objectives.FINDGASCANISTER, false);
			}
		}
	}

	private IEnumerator DelayedSounds()
	{
		// After 2 s the silo sound stops and a scamper plays at its spot. 5 s later it is moved to
		// the origin.
		yield return new WaitForSeconds(2.0f);

		siloMonster.Stop();
		audioEngine.scamper.Play(1.0f, siloMonster.gameObject);

		yield return new WaitForSeconds(5.0f);

		siloMonster.transform.position = Vector3.zero;
	}
	
	protected void OpenDoors()
	{
		foreach(GameObject door in doorsToOpen)
			Destroy(door);
	}
	
	private IEnumerator Flicker(Light light)
	{
		// Caches the intensity so it can be restored once each flicker component is removed.
		float intensityCache = light.light.intensity;
		
		// A do-while, so each light flickers at least once and repeats with a 20% chance each
		// round.
		do
		{
			yield return new WaitForSeconds(Random.Range(0.25f, 2));
			 if(Random.value > 0.5f)
				Game.audioEngine.flicker.Play(0.5f, light.gameObject);
			light.enabled = true;
			foreach(Transform child in light.transform)
			{
				if(child.light != null)
					child.light.enabled = true;
			}
			// A fresh flicker component varies the intensity between 0.5 and 1 for 0.5 to 2.5 s.
			light_effects_flicker flicker = light.gameObject.AddComponent<light_effects_flicker>();
			flicker.fMaxIntensity = 1;
			flicker.fMinIntensity = 0.5f;
			flicker.fMinSpeed = 0.5f;
			flicker.fMaxSpeed = 0.1f;
			yield return new WaitForSeconds(Random.Range(0.5f, 2.5f));
			Destroy(flicker);
			// Destroy takes effect at the end of the frame, so the intensity is restored a frame
			// later.
			yield return null;
			light.light.intensity = intensityCache;
			// The integer Random.Range gives a pause of 5 to 9 seconds before the repeat check.
			yield return new WaitForSeconds(Random.Range(5, 10));
		}
		while(Random.value > 0.8f);
	}
}
