/*
 * Chases the player after ChasePlayer is called and kills them on contact. The chase coroutine
 * retargets the path controller every 0.1 seconds and, within 2.5 units, starts Encounter, which
 * flashes full-screen images briefly and reports the loss; OnGUI draws only while enabled.
 */
using UnityEngine;
using System.Collections;

public class CharlieChase : MonoBehaviour {

	public Texture[] ScaryImages;
	
	private GenericPathingController nav;
	private Animator anim;
	private int animSprintState = 0;
	private int lastimage;

	void Start() {
		nav = GetComponent<GenericPathingController>();
		anim = GetComponent<Animator>();
		enabled = false;
	}

	public void ChasePlayer() {
		StartCoroutine(ChasePlayerOverTime());
	}
	
	IEnumerator ChasePlayerOverTime() {
		anim.SetBool("Running", true);
		Transform playerTransform = Game.player.transform;
		while(true) {
			nav.SetDestination(playerTransform.position);
			float distanceToPlayer = Vector3.Distance(playerTransform.position, transform.position);
			// Distance is checked only at each 0.1-second step, so contact can register up to 0.1
			// seconds late.
			if(distanceToPlayer < 2.5) {
				StartCoroutine(Encounter());
				break;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	public IEnumerator Encounter() {
		nav.Stop();
		transform.rotation = Quaternion.LookRotation(Game.player.transform.position - transform.position);
		// Every interaction_player_readable in the scene is told to stop displaying before the
		// attack.
		foreach(interaction_player_readable readable in FindObjectsOfType(typeof(interaction_player_readable)) as interaction_player_readable[])readable.StopDisplay();
		anim.SetBool("Attacking", true);
		Game.audioEngine.charlieattack.Play(1f, gameObject, "Charlie", 500f, true);
		
		yield return new WaitForSeconds(0.25f);
		
		Game.glitch.GlitchEffect(0.2f, 500);
		enabled = true;
		Game.camscript.DoEarthQuake(0.6f, 0.5f, 0.5f, 2f, 2f);

		yield return new WaitForSeconds(0.25f);
		
		Game.endgame.PlayerLost(false,9999);
		
		yield return null;
		
		enabled = false;
		// Stops the chase loop and this coroutine.
		StopAllCoroutines();
	}
	
	void OnGUI() {
		int image;
		while((image = Random.Range(0, ScaryImages.Length)) == lastimage && ScaryImages.Length > 1);
		lastimage = image;

		Texture show = ScaryImages[image];
		
		StereoGUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), show, ScaleMode.StretchToFill, true, 0);
	}

}
