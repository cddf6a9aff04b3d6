using UnityEngine;

public class slider_gamma : slider_base {
	
	public GammaCorrectionEffect gammaSettings;	// a reference to the GammaEffect type.
	
	// range translation for slider
	[HideInInspector]
	public float storedX;
	public float rangeMin;
	public float rangeMax;
	
	// setup
	void Awake(){
		// bounds come from the start position, so a start at x 9 with bounds -5 to 5 gives 4 to 14
		storedX = slider.localPosition.x;		// store x
		// minpositon and max position are relative and not absolute locations in space, so we need to offset it accordingly
		rangeMin = slider.localPosition.x + minPosition;
		rangeMax = slider.localPosition.x + maxPosition;
	}
	
	// on enable, bind but not to watch for constant updates
	void OnEnable () {
		// weirdly works with CROSSED and NONCROSSED AA modes
		gammaSettings = GameObject.Find("GUICam").GetComponent<GammaCorrectionEffect>();
		
		// GUICam is tried first, then the weapon camera, and a VR camera overrides both
		if(gammaSettings == null){
		if(Game.values != null) {
			gammaSettings = Game.wepcam.GetComponent<GammaCorrectionEffect>();
		}
		}

		if(GameManager.VREnabled()){
			gammaSettings = GameObject.Find("OVRWeaponCamera").GetComponent<GammaCorrectionEffect>();
		}
		// get current gamma from settings
		slider.localPosition = new Vector3(ConvertRange(0.5f, 2f, rangeMin, rangeMax, SaveManager.GetFloat("Gamma")), 					// x
										   slider.localPosition.y, 																		// y
										   slider.localPosition.z);																		// z
	}
	
	
	/// <summary>
	/// the base moves the slider first, so gamma reads the new position
	/// </summary>
	void OnMouseDrag(){
		base.OnMouseDrag();
		
		// first we need to convert from the world units back to the setting units
		gammaSettings.gamma = ConvertRange(rangeMin, rangeMax, 0.5f, 2f, slider.localPosition.x);
	}
	
	/// <summary>
	/// only saved on release, clamped to 0 to 2
	/// </summary>
	void OnMouseUp(){
		// we still cannot bank on this as changing gamma during the game would only update the single settings
		// change; thus we need to alter any settings adjusting this within the GUI
		SaveManager.SetFloat("Gamma", Mathf.Clamp(gammaSettings.gamma, 0f, 2f) );
	}
}
