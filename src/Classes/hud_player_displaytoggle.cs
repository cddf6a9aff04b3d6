using UnityEngine;
public class hud_player_displaytoggle : MonoBehaviour {
	//This script fades in and out HUD elements for a smoother appearance
	//Used to toggle the display of HUD elements (eg. healthbar)
	bool bIsVisible; // true is activated, false is deactivated
	/// <summary>
	/// Starts hidden at 0, so the first toggle fades in.
	/// </summary>
	float fTransparency; // controls transparency amount
	float fIncrement = 0.05f; // controls rate of transparency change
		
	// toggle the display of elements
	public void  ToggleHudDisplay (){
		if (bIsVisible){
			bIsVisible = false; // display is now deactivated
		}
		else if(!bIsVisible){
			bIsVisible = true; // display is now activated
		}
			
		// toggle the visibility of elements
		if (IsInvoking("FadeHud")){ // if the script is currently changing the HUD transparency
			// CancelInvoke stops every pending invoke on this component, ending a fade in the
			// other direction so the new one continues from the current transparency.
			CancelInvoke(); // stop the script and start toggleing the transparency
		}
		// At 0.05 per 0.08 second tick, a full fade takes about 20 ticks, roughly 1.6 seconds.
		InvokeRepeating("FadeHud", 0.0f, 0.08f); // keep updateing tranparency amount of HUD
	}
		
		// fade the HUD in and out
	void  FadeHud (){
		// if true, we are fading into display
		if (bIsVisible) {
			// we are fading in
			if (fTransparency < 1f){
				fTransparency += fIncrement;
			}
			// if our transparency amount is 1 or greater, stop toggling
			else CancelInvoke();
		}
		// false, we are fading out of display
		else if (fTransparency > 0f){
			fTransparency -= fIncrement;
		}
			// if our transparency amount is 0 or less, stop toggling
		else { CancelInvoke(); }
			
		foreach (Transform tChild in transform.GetComponentsInChildren(typeof(Transform))) {
			if (tChild.GetComponent<Renderer>() != null) {
				// Colour is forced to white, so any tint on the child materials is replaced; only
				// alpha changes.
				tChild.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, fTransparency);
				if(Debug.isDebugBuild){
					Debug.Log(tChild.name);
				}
			}
		}
	}
}
