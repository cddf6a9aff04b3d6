using UnityEngine;
public class hud_player_batterylife : MonoBehaviour {
	//This object communicates with the flashlight's battery to scale the battery texture appropriately.
	// gameobject that holds the battery scale
	private GameObject oBatteryScale; 
		
	// gameobject that holds the actual battery texture
	private Transform oBatteryTex;
		
	// used to get battery life
	private inventory_player_flashlight playerFlashlight;
		
		// Use this for initialization
	void  Start (){
		oBatteryScale = GameObject.Find("BatteryLife");
		// Transform.Find looks only at direct children, so the indicator must sit right under
		// BatteryLife.
		oBatteryTex = oBatteryScale.transform.Find("BatteryLifeIndicator");
		playerFlashlight = GameObject.Find("Player Flashlight").GetComponent<inventory_player_flashlight>();
	}
		
		// update battery life status
	void  Update (){
		float fBatteryLife = playerFlashlight.GetBatteryLife() / 100;
		// The same fraction scales both the bar width and the texture tiling, so the texture is
		// cropped rather than squashed as the bar shrinks.
		oBatteryScale.transform.localScale = new Vector3(fBatteryLife, 1.0f, 1.0f);
		oBatteryTex.GetComponent<Renderer>().material.mainTextureScale = new Vector2(fBatteryLife, 1);
	}
}
