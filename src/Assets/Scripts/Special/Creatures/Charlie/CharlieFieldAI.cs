/*
 * Drives a creature that stays hidden until Begin is called, then alternates rest pauses with
 * dashes toward or around the player while a second coroutine watches the distance. Coming within
 * 5 units runs a jump-scare that flashes full-screen images through OnGUI, shakes the camera and
 * ends the game as lost. Stop sends it to the retreat point and hides it. The running and isActive
 * flags are shared by the coroutines and the path-reached callback, and decide whether finishing a
 * path ends a dash or hides the model.
 */
using UnityEngine;
using System.Collections;

public class CharlieFieldAI : MonoBehaviour 
{

	public Texture[] ScaryImages;
	public Vector2 restTime;
	public Vector2 dashTime;
	
	public Transform retreatPoint;
	
	private Animator anim;
	private GenericPathingController nav;
	private int lastimage;
	private float distanceToPlayer;
	
	private Transform playerTransform;
	private bool running;
	private bool isActive;
	
	public void Start()
	{	
		//Hide Charlie, waiting to be placed at an AISpawn
		enabled = false;
		
		// Disabling the component above only stops OnGUI; coroutines started later by Begin keep
		// running on a disabled MonoBehaviour, so enabled serves as the switch for the scary image
		// overlay.
		ToggleRenderer(false);
		
		nav = GetComponent<GenericPathingController>();
		anim = GetComponent<Animator>();
		
		//When we've reached our path (running away), hide once it's done
		nav._PathReached += OnPathReached;

	}
	
	private IEnumerator ProximityDetection()
	{
		// Waits one frame before reading Game.player.
		yield return null;
		playerTransform = Game.player.transform;
		
		while(true)
		{
			//Track player movement close by
			distanceToPlayer = Vector3.Distance(playerTransform.position, transform.position);
			
			if(distanceToPlayer < 5.0f)
			{
				//Encounter
				StartCoroutine(Encounter());
				// The 5-second wait keeps the loop from starting another Encounter every frame
				// while the first one plays out.
				yield return new WaitForSeconds(5.0f);
			}
			
			yield return null;
		}
	}
	
	private IEnumerator Encounter()
	{
		nav.Stop();
		transform.rotation = Quaternion.LookRotation(Game.player.transform.position - transform.position);
		
		Game.audioEngine.bushrustle.Stop();
		anim.SetBool("Attacking", true);
		Game.audioEngine.charlieattack.Play(1.0f, gameObject, "Charlie", 500.0f, true);
		
		yield return new WaitForSeconds(0.25f);
		
		Game.glitch.GlitchEffect(0.2f, 500f);
		// Turning the component on makes OnGUI draw a fresh scary image on every GUI event for the
		// next 0.25 seconds.
		enabled = true;
		//Shakey Shakey
		Game.camscript.DoEarthQuake(0.6f, 0.5f, 0.5f, 2f, 2f);
		
		
		yield return new WaitForSeconds(0.25f);
		
		//end
		running = true;
		anim.SetBool("Attacking", false);
		nav.SetDestination(CalculatePositionAroundPlayer());	
		GameManager.retry = 1;

		Game.endgame.PlayerLost(false, 9999);
		
		enabled = false;
		// Stopping all coroutines also ends ProximityDetection and BehaviourControl, so Charlie
		// stays out of play until Begin is called again.
		StopAllCoroutines();
		yield return null;
	}
	
	private void OnGUI()
	{
		int randomimage;
		// Rerolls until the pick differs from the last image shown, unless there is only one
		// image, so consecutive GUI events show different pictures.
		do
		{
			randomimage = Random.Range(0, ScaryImages.Length);
		} while(randomimage == lastimage && ScaryImages.Length > 1);
			
		lastimage = randomimage;
		
		Texture show = ScaryImages[randomimage];
		StereoGUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), show, ScaleMode.StretchToFill, true, 0);

	}
	
	public void Begin()
	{
		// StopCoroutine by name only stops coroutines started with the string overload, which is
		// why Begin and Stop use string names; this cancels a pending hide from an earlier Stop.
		StopCoroutine("CleanUp");
		
		StartCoroutine("BehaviourControl");
		StartCoroutine("ProximityDetection");
		
		if(Debug.isDebugBuild) Debug.Log("Charlie - Starting");
		
		isActive = true;
		
		ToggleRenderer(true);
	}
	
	public void Stop()
	{
		nav.Stop();
		// Called while isActive is still true, so it ends the current dash and its sounds rather
		// than hiding the model; isActive is cleared afterwards so the retreat's own path-reached
		// event hides it.
		OnPathReached();
		
		StopCoroutine("BehaviourControl");
		StopCoroutine("ProximityDetection");
		if(Debug.isDebugBuild) Debug.Log("Charlie - Stopping");
		
		
		RunToPoint(retreatPoint.position);
		isActive = false;
		
		StartCoroutine("CleanUp");

	}
	
	private IEnumerator CleanUp()
	{
		
		int attempts = 0;
		
		// Each pass waits 0.1 s, so the run sounds stop near 2.9 s and the model hides near 3.1 s
		// after Stop even if the retreat path never reports reaching its end.
		while(!isActive)
		{
			
			attempts++;
			
			if(attempts == 30)
			{
				Game.audioEngine.bushrustlerun.Volume(0.0f);
				Game.audioEngine.bushrustleend.Play(1.0f, gameObject);
				anim.SetBool("Running", false);
				
			}
			
			if(attempts == 32)
			{
				ToggleRenderer(false);
				break;
			}
			
			yield return new WaitForSeconds(0.1f);
			
		}
		
	}
	
	public void ToggleRenderer(bool toggle)
	{
		
		rigidbody.useGravity = toggle;
		
		foreach(SkinnedMeshRenderer render in gameObject.GetComponentsInChildren<SkinnedMeshRenderer>())
		{
			render.enabled = toggle;
		}
		
	}
	
	private IEnumerator BehaviourControl()
	{
		
		while(true)
		{
			if(Debug.isDebugBuild) Debug.Log("Charlie - Waiting");
			
			//Waiting
			yield return new WaitForSeconds(Random.Range(restTime.x, restTime.y));
			
			// distanceToPlayer is refreshed every frame by ProximityDetection; within 15 units
			// Charlie dashes straight at the player, otherwise to a random spot near them.
			if(distanceToPlayer < 15.0f)
			{
				Game.audioEngine.charliereadyattack.Play(1.0f, gameObject);
				//Attack
				RunToPoint(playerTransform.position);
			}
			else
			{
				RunToPoint(CalculatePositionAroundPlayer());
			}
			
			
			yield return new WaitForSeconds(Random.Range(dashTime.x, dashTime.y));
			
			//Sometimes the above coroutine doesn't wait enough, just in case
			if(running)
			{
				// If the dash time ran out before the path callback fired, the dash is ended here
				// instead.
				OnPathReached();
				nav.Stop();
			}
		}
	}
	
	private void OnPathReached()
	{
		//Removes the renderer upon completion of run
		
		if(!isActive)
		{ 
			ToggleRenderer(false);
		}
		else {
			running = false;
			anim.SetBool("Running", false);
			
			Game.audioEngine.bushrustlerun.Volume(0.0f);
			Game.audioEngine.bushrustleend.Play(1.0f, gameObject);
		}
	}
	
	private void RunToPoint(Vector3 point)
	{
		
		running = true;
		anim.SetBool("Running", true);
		
		nav.SetDestination(point);
		
		if(Debug.isDebugBuild) Debug.Log("Charlie - Dashing");
		
		//Bushrush
		if(!Game.audioEngine.bushrustlerun.isPlaying())
		{
			Game.audioEngine.bushrustlerun.Play(1.0f, gameObject);
		}
		else
		{
			// A run sound still playing was only muted by OnPathReached, so it is turned back up
			// instead of restarted.
			Game.audioEngine.bushrustlerun.Volume(1.0f);
		}
	
	}
	
	private Vector3 CalculatePositionAroundPlayer()
	{
		// Each axis of a random point in the unit circle is scaled by its own draw between
		// minrange and maxrange; for example (0.5, -0.2) with draws 12 and 18 gives an offset of
		// (6, 0, -3.6) from the player.
		Vector2 aroundPlayer = Random.insideUnitCircle;
		return Game.player.transform.position + new Vector3(aroundPlayer.x * Random.Range(Game.view.minrange, Game.view.maxrange), 0, aroundPlayer.y * Random.Range(Game.view.minrange, Game.view.maxrange));
	}
}
