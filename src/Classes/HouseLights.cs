using UnityEngine;

public class HouseLights : MonoBehaviour {
	//Turns off the lights when the player traverses the terrain system, optimization
	// way to optimize shadow-receiving lights for the fake house.
	public GameObject[] lights;
	bool isActive;
	void Update () {
		if(Game.controller.surface == null){
			return;
		}
		// isActive records that the lights are already off, so SetActive runs only when the
		// surface switches between terrain and non-terrain.
		if(Game.controller.surface.name.IndexOf("Terrain") != -1 && !isActive){
			isActive = true;
			foreach(GameObject lightObj in lights){
				lightObj.SetActive(false);
			}
		} else if (Game.controller.surface.name.IndexOf("Terrain") == -1 && isActive) {
			isActive = false;
			foreach(GameObject lightObj in lights){
				lightObj.SetActive(true);
			}
		}
	}
}
