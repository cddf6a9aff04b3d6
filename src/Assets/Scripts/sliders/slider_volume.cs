using UnityEngine;

public class slider_volume : slider_base {
	
	// these variables allow me to easily constrain the volume slider within GUI bounds
	// whilst also limiting the settings that are passed to overall volume
	[System.NonSerialized]
	public float max_local = 14f;
	[System.NonSerialized]
	public float min_local = 3.5f;
	float distance = 10f;
	
	// on enable, bind but not to watch for constant updates
	void OnEnable () {
		// x is volume * 10 + 3.5, clamped to 3.5 to 14; volume 0.5 gives 8.5
		slider.localPosition = new Vector3(Mathf.Clamp(SaveManager.GetFloat("Volume")*distance+min_local, min_local, max_local), 	// x
										   slider.localPosition.y, 														// y
										   slider.localPosition.z);													// z
	}
	
	void OnMouseDrag(){
		// we want to update whilst we drag as well, not just whilst initially clicking
		// (same applies for the gamma slider
		base.OnMouseDrag();
		float value = GetValue();
		SaveManager.SetFloat("Volume", value);
		GameManager.SetVolumeLevel(value);
	}
	
	// involuntary setting saving, doesn't work if user closes game while
	// using the volume slider
	void OnMouseUp(){
		float value = GetValue();
		SaveManager.SetFloat("Volume", value);
		GameManager.SetVolumeLevel( value );
	}
	
	/// <summary>
	/// inverse of the OnEnable mapping, so x 8.5 gives 0.5
	/// </summary>
	public float GetValue () {
		// returns the straight up converted value ready to be passed to the settings
		return (slider.localPosition.x - min_local) / distance;
	}
}
