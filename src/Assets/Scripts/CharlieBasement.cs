/*
 * Keeps a crouched figure at a home spot and, in the dark, now and then teleports it to a random
 * child of pathingPoints, sending it home after the light has been switched on and off again.
 * Touching the player flashes full-screen images for a moment, returns the figure home and pushes
 * the player; images draw only while the component is enabled.
 */
using UnityEngine;
using System.Collections;

public class CharlieBasement : MonoBehaviour {
	
	public Texture[] ScaryImages;
	public Transform pathingPoints;
	public Light lightOnOff;

	private int lastimage;
	private Texture show;
	private Animator anim;
	private Vector3 position;
	private Quaternion rotation;
	
	void Start() {
		Game.audioEngine.charliebreathing.Play(1f, gameObject, "", 500f, false);
		anim = GetComponent<Animator>();
		enabled = false;
		anim.SetBool ("Crouching", true);
		// Home rotation and position are saved before either coroutine can move the figure.
		rotation = transform.rotation;
		position = transform.position;
		StartCoroutine(LookAtPlayer());
		StartCoroutine(MoveAround());
	}

	IEnumerator MoveAround() {
		Transform player = Game.player.transform;

		bool present = false;
		bool disable = false;
		while(true) {
			// Appears only while the light is off, the player is over 10 units from home and
			// nothing is shown; Random.value above 0.98 gives about a 2% chance each frame.
			if(!lightOnOff.light.enabled && Vector3.Distance(position, player.position) > 10f && Random.value > 0.98f && !present) {
				float randomIndex = Random.Range(0, pathingPoints.childCount);
				int i = 0;
				foreach(Transform point in pathingPoints) {
					if(i == randomIndex) {
						anim.applyRootMotion = true;
						anim.SetBool ("Crouching", false);
						this.transform.position = point.position;
						// Rotation follows the vector from the player to the new point.
						this.transform.rotation = Quaternion.LookRotation(this.transform.position - player.position);
						present = true;
					}
					i++;
				}
			} else if(lightOnOff.light.enabled && present && !disable) {
				disable = true;
			} else if(!lightOnOff.light.enabled && present && disable) {
				anim.applyRootMotion = false;
				anim.SetBool ("Crouching", true);
				transform.position = position;
				transform.rotation = rotation;
				disable = false;
				present = false;
				yield return new WaitForSeconds(5f);
			}
			yield return null;
		}
	}

	IEnumerator LookAtPlayer() {
		while(true) {
			if(anim != null) {
				anim.SetLookAtPosition(Game.player.transform.position);
				anim.SetLookAtWeight(1f);
			}
			yield return null;
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject == Game.player) {
			if(anim!=null)anim.SetBool("Attacking", true);
			Game.audioEngine.charlieattack.Play(1f, gameObject, "Charlie", 500f, true);
			Encounter();
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.gameObject == Game.player) {
			if(anim!=null)anim.SetBool("Attacking", false);
		}
	}

	void Encounter() {
		StartCoroutine(InitialEncounterLogic());
	}
	
	IEnumerator InitialEncounterLogic() {
		yield return new WaitForSeconds(0.25f);
		
		Game.glitch.GlitchEffect(0.2f, 500);
		enabled = true;
		Game.camscript.DoEarthQuake(0.6f, 0.5f, 0.5f, 2f, 2f);

		yield return new WaitForSeconds(0.25f);
		
		if(anim!=null) {
			anim.applyRootMotion = false;
			anim.SetBool ("Crouching", true);
			anim.SetBool("Attacking", false);
		}
		
		transform.position = position;
		transform.rotation = rotation;

		yield return null;
		
		enabled = false;
		
		// Push is measured from the home position, since the figure was moved back above.
		Game.mover.AddForce((Game.player.transform.position - transform.position).normalized / 3f);
	}
	
	void OnGUI() {
		int image;
		while((image = Random.Range(0, ScaryImages.Length)) == lastimage && ScaryImages.Length > 1);
		lastimage = image;
		
		show = ScaryImages[image];
		
		StereoGUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), show, ScaleMode.StretchToFill, true, 0);
	}

}
