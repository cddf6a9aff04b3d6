/*
 * Places a creature at a random child of the "Charlie Spawns" object and, when the player walks
 * into its trigger, plays a short jump-scare before destroying itself. The scare counts encounters
 * in saved data, flashes images through OnGUI for about a quarter second, hides the model and
 * nudges the player.
 */
using UnityEngine;
using System.Collections;

public class IntroCharlie : MonoBehaviour 
{
	public Texture[] ScaryImages;

	[System.NonSerialized]
	private int lastimage;
	private Texture2D texture;
	
	private Animator anim;
	
	private Texture show;
	
	private Transform Spawns;
	
	void Start()
	{
	
		int count = 0;
		Spawns = GameObject.Find ("Charlie Spawns").transform;
		// Random.Range with ints excludes the top value, so this gives 1 to childCount, which is
		// matched against the running count below to pick one child.
		int randomspawn = Random.Range(1, Spawns.childCount + 1);
		foreach(Transform trans in Spawns)
		{
			
			count++;
			if(count == randomspawn)
			{
				transform.position = trans.position;
				// Adds 180 degrees of yaw so it faces opposite the spawn's forward direction.
				transform.rotation = Quaternion.Euler (trans.rotation.eulerAngles + new Vector3 (0,180,0));
				break;
			}
		}
		
		Game.audioEngine.charlierun.Play(1.0f, gameObject);
	
		anim = GetComponent<Animator>();
		
		texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);

		texture.SetPixel(0, 0, new Color(0, 0, 0, 1));
		texture.SetPixel(1, 0, new Color(0, 0, 0, 1));
		texture.SetPixel(0, 1, new Color(0, 0, 0, 1));
		texture.SetPixel(1, 1, new Color(0, 0, 0, 1));
		
		texture.Apply();
		
		// Starting disabled keeps OnGUI from drawing until the scare turns the component on.
		enabled = false;
		
	
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player)
		{
			if(anim != null)
			{
				anim.SetBool("Attacking", true);
			}
			
			Game.audioEngine.charlieattack.Play(1.0f, gameObject, "Charlie", 500f, true);
			Encounter();
		}
	}
	
	private void OnTriggerExit(Collider other)
	{
		if(other.gameObject == Game.player)
		{
			if(anim != null)
			{
				anim.SetBool("Attacking", false);
			}
		}
	}
	
	private void Encounter()
	{
		
		SaveManager.SetInt("CharlieEncounters", SaveManager.GetInt("CharlieEncounters") + 1);
		// The check passes on every encounter from the third on, setting the same achievement
		// again each time.
		if(SaveManager.GetInt("CharlieEncounters") >= 3)
		{
			AchievementManager.SetAchievement("CRYBABY_ACHIEVEMENT_1", true); 
		}
		
		StartCoroutine(InitialEncounterLogic());
		
	}
	
	private IEnumerator InitialEncounterLogic()
	{
		
		yield return new WaitForSeconds (0.25f);
		
		Game.glitch.GlitchEffect(0.2f, 500f);
		enabled = true;
		//Shakey Shakey
		Game.camscript.DoEarthQuake(0.6f, 0.5f, 0.5f, 2f, 2f);
		
		yield return new WaitForSeconds (0.25f);
		
		GetComponentInChildren<Renderer>().enabled = false;
		
		Game.audioEngine.scamper.Play(1.0f, Game.player.gameObject );
		
		yield return null;
		
		enabled = false;
		
		// Pushes the player along the direction from Charlie to them, a unit vector scaled to a
		// third.
		Game.mover.AddForce(((Game.player.transform.position - transform.position).normalized) / 3);
		
		Destroy (gameObject);
	}
	
	private void OnGUI()
	{
		

		int randomimage;
		do
		{
			randomimage = Random.Range(0, ScaryImages.Length);
		} while( randomimage == lastimage && ScaryImages.Length > 1);
			
		lastimage = randomimage;
		
		show = ScaryImages[randomimage];
		StereoGUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), show, ScaleMode.StretchToFill, true, 0);
		
	}
}
