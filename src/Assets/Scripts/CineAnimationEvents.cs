/*
 * Public hooks that flicker the GirlLight light for 0.4 seconds, fire camera glitches of random
 * strength, and forward transition calls to the KateSetup component on Game.gamelogic.
 */
using UnityEngine;

public class CineAnimationEvents : MonoBehaviour {

	KateSetup transition;
	light_effects_flicker girllightflicker;

	void Awake() {
		transition = Game.gamelogic.GetComponent<KateSetup>();
		girllightflicker = GameObject.Find("GirlLight").GetComponent<light_effects_flicker>();
	}

	public void EnableFlickerLight() {
		girllightflicker.enabled = true;
		Invoke("DisableFlickerLight", 0.4f);
	}
	
	void DisableFlickerLight() {
		// Intensity is set back to 1 before the flicker is switched off.
		girllightflicker.light.intensity = 1;
		girllightflicker.enabled = false;
	}

	public void FlickerSubtle() {
		Game.glitch.GlitchEffect(0.1f, Random.Range(0f,15f));
	}
	
	public void FlickerCam() {
		Game.glitch.GlitchEffect(0.2f, Random.Range(25f,55f));
	}

	public void GrabCam() {
		transition.Transition();
	}

	public void FinishTransition() {
		transition.FinishTransition();
	}

}
