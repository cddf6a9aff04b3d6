/*
 * Flashes full-screen images and shakes the camera when the player enters this trigger, escalating
 * on repeated contact. Each entry counts an encounter: the first two flash briefly and push the
 * player, and a player still inside two seconds later is encountered again, so the third contact
 * runs Death. Death reports a loss or, when endgame is set, blacks out the screen and rebuilds the
 * scene for the ending before destroying this object. Images draw only while the component is
 * enabled, so the coroutines toggle enabled to flash them.
 */
using UnityEngine;
using System.Collections;

public class Charlie : MonoBehaviour {
	
	public Texture[] ScaryImages;
	[System.NonSerialized]
	public bool endgame = false;
	public GameObject charliesHouse;
	public GameObject radioTowerBuilding;
	public GameObject radioTower;
	public GameObject charlieBasement;
	public GameObject skybox;
	public Renderer battery;
	
	[HideInInspector]
	public int timesEncountered;

	private int lastimage;
	private bool encountered = false;
	private bool gameover = false;
	private Texture2D texture;
	private Animator anim;
	private GameObject charliemodel;
	private Texture show;
	/// <summary>
	/// Set on entry and cleared only when an encounter ends with the player gone, so a second entry
	/// can't start an overlapping sequence.
	/// </summary>
	private bool busy;
	
	
	void Start() {
		if(transform.parent != null) {
			charliemodel = transform.parent.FindChild("charlie").gameObject;
			anim = charliemodel.GetComponent<Animator>();
			charliemodel.SetActive(false);
		}
		texture = TextureBuilder.CreateBlackTexture();
		// Disabled at start so OnGUI draws nothing until an encounter enables it.
		enabled = false;
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject==Game.player && !Game.view.lost && !busy) {
			busy = true;
			transform.parent.rotation = Quaternion.LookRotation(Game.player.transform.position - transform.parent.position);
			if(anim!=null && charliemodel.activeInHierarchy)anim.SetBool("Attacking", true);
			Encounter();
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject==Game.player) {
			transform.parent.rotation = Quaternion.LookRotation(Game.player.transform.position - transform.parent.position);
			if(anim!=null && charliemodel.activeInHierarchy)anim.SetBool("Attacking", false);
			// Clearing this tells a running InitialEncounterLogic that the player left, so it
			// releases busy instead of encountering again.
			encountered = false;
		}
	}
	
	void Encounter() {
		Game.audioEngine.charlieattack.Play(1f, gameObject, "Charlie", 500f, true);
		timesEncountered++;
		
		encountered = true;
		Game.controller.ToggleLimp(true);
		
		// The count is already incremented, so calls 1 and 2 flash and the third goes to Death.
		if(timesEncountered<=2) {
			StartCoroutine(InitialEncounterLogic());
		} else {
			StartCoroutine(Death());
		}
	}
	
	IEnumerator InitialEncounterLogic() {
		yield return new WaitForSeconds(0.5f);
		
		enabled = true;
		Game.glitch.GlitchEffect(0.8f, 500);
		Game.camscript.DoEarthQuake(0.6f, 0.5f, 0.5f, 2f, 2f);
		charliemodel.SetActive(true);

		if(timesEncountered == 0) {
			yield return new WaitForSeconds(0.04f);
		} else {
			yield return new WaitForSeconds(0.08f);
		}

		enabled = false;
		
		// Ten toggles three frames apart give 30 frames of blinking, ending disabled.
		int i = 0;
		while(i<10) {
			yield return null;
			yield return null;
			yield return null;
			enabled = !enabled;
			i++;
		}
		
		enabled = false;
		if(!endgame) charliemodel.SetActive(false);
		
		// Pushes along the direction from this trigger to the player, scaled to a third of a unit.
		Game.mover.AddForce((Game.player.transform.position - transform.position).normalized / 3f);
		
		yield return new WaitForSeconds(2f);
		if(encountered) {
			Encounter();
		} else {
			busy = false;
		}
	}
	
	IEnumerator Death() {
		Game.glitch.GlitchEffect(1.0f, 500);
		Game.camscript.DoEarthQuake(0.1f, 0.2f, 6f, 0.5f, 0.5f);

		float seconds = 0;
		// Toggles every 0.1 seconds for about one second.
		while(seconds < 1.0f) {
			seconds += 0.1f;
			enabled = !enabled;
			yield return new WaitForSeconds(0.1f);
		}

		enabled = false;
		if(!endgame) {
			GameManager.retry = 2;
			Game.endgame.PlayerLost(false, 9999);
		} else {
			Cutoff();
		}
	}
	
	void OnGUI() {
		int image;
		while((image = Random.Range(0, ScaryImages.Length)) == lastimage && ScaryImages.Length > 1);
		lastimage = image;

		// Once gameover is set, the black texture from Start covers the screen instead.
		if(!gameover)show = ScaryImages[image];
		else show = texture;
		
		StereoGUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), show, ScaleMode.StretchToFill, true, 0);
	}
	
	void Cutoff() {
		// Enabled with gameover set keeps the black texture drawn while audio is muted and
		// controls are off.
		enabled = true;
		gameover = true;
		Game.controls.TogglePlayerControls(false);
		AudioListener.volume = 0;
		StartCoroutine(Ending());
	}
	
	IEnumerator Ending() {
		yield return new WaitForSeconds(3f);
		Game.controls.pauseable = false;
		battery.material.SetColor("_Color", new Color(1f,0f,0f,1f));
		charliesHouse.SetActive(true);
		GameObject.Find("Enter").GetComponent<camera_effects_tween>().color3.BlendAmount=0;
		skybox.SetActive(false);
		RenderSettings.skybox = null;
		RenderSettings.fogStartDistance = 5;
		RenderSettings.fogEndDistance = 10;
		Game.camscript.SetAngle(75f, Game.camscript.Angle.y);
		Game.audioEngine.camfoley.Play(1f, null, "", 500f, false);
		Game.camscript.StopEarthQuake();
		AudioListener.volume = SaveManager.GetFloat("Volume");
		Game.player.transform.position = GameObject.Find("EndSpawn").transform.position;
		Game.controls.TogglePlayerControls(true);
		
		transform.parent.GetComponent<CharliePathing>().enabled = false;
		
		yield return new WaitForSeconds(6f);
		yield return null;
		
		foreach(AudioSource audio in transform.parent.GetComponents<AudioSource>()) {
			if(audio != null)audio.Stop();
		}
		
		Game.audioEngine.creaking.Play(0.15f, null, "", 500f, false);
		
		yield return null;
		charlieBasement.SetActive(true);
		Game.audioEngine.gasp.Play(1f, null, "", 500f, false);
		Game.audioEngine.cameraon.Play(1f, null, "", 500f, false);
		enabled = false;

		yield return null;
		// Objects are switched off one frame apart; the final Destroy also ends this coroutine.
		radioTowerBuilding.SetActive(false);
		yield return null;
		radioTower.SetActive(false);
		yield return null;

		Destroy(gameObject);
	}

}
