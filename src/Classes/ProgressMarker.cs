/*
 * When the player first enters this marker, progress rises by one, Game.slender is enabled if it
 * is off, and the first-marker and final-marker effects run. The activated flag keeps a second
 * entry from counting. Only a marker reached at progress 0 starts the view-distortion fade, and
 * that coroutine removes this component once the fade is done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ProgressMarker : MonoBehaviour {
//	This script resides in log marker objects that represent progress for the player. The player cannot hit a
//	marker without progressing.
	public follow followplayer;
	public GameObject embers;
	bool activated;
	void OnTriggerEnter(Collider other){
		if(other.gameObject == Game.player && !activated){
			activated = true;
			if(Game.view.progress == 0){
				StartCoroutine(FadeImageEffectIn());
			}
			if(GameManager.isEasy()){
				Game.view.stamina = 100000;
				// Writes the fields, not the clamped properties, so stamina and scared go far past
				// their usual caps.
				Game.view.scared = 100000;
			}
			if(!Game.slender.enabled){
				Game.slender.isEnabled(true);
			}
			Game.view.ProgressChange(Game.view.progress+1, 99);
			if(Game.view.progress == 1){
				//Turn on embers follow system
				if(followplayer != null && QualitySettings.GetQualityLevel() == 2){
					followplayer.gameObject.SetActive(true);
					embers.SetActive(true);
					embers.transform.parent = Game.player.transform;
					followplayer.enabled = true;
				}
				if(Game.flashlight.isOn()){
					Game.flashlight.ToggleFlashlight();
				}
				Game.flashlight.IsWorthWhile(false);
			}
			if(Game.view.progress >= 1){
				ObjectiveManager.SetObjective(ObjectiveManager.objectives.ESCAPE, false);
			}
			if(Game.view.progress == Game.view.necessaryprogress && followplayer != null){
				followplayer.GetComponent<ParticleEmitter>().emit = false;
				embers.GetComponent<ParticleEmitter>().emit = false;
			}
		}
	}
	
	IEnumerator FadeImageEffectIn()
	{
		GameObject distortion = Game.cam.transform.FindChild("PlayerViewDistortion").gameObject;
		distortion.SetActive(true);
		Material distortionMaterial = distortion.GetComponent<Renderer>().material;
		
		// Alpha rises by 0.001 per physics step, so going from 0 to 1 takes 1000 steps. The object
		// is switched back on if it gets hidden during the fade.
		while(distortionMaterial.GetFloat("alpha") < 1.0f)
		{
			if(!distortion.activeInHierarchy)
			{
				distortion.SetActive(true);
			}
			distortionMaterial.SetFloat("alpha", distortionMaterial.GetFloat("alpha") + 0.001f); 
			yield return new WaitForFixedUpdate();
		}
		Destroy(this);
	}
}
