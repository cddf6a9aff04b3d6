/*
 * Drives a stalker that teleports around the player and drains sanity while seen. Each FixedUpdate
 * measures the distance from its head to the player, runs the sight and catch checks while it is
 * shown, and calls SlenderLogic, which counts steps until a jump or port is due. CalculateMove
 * picks a target clamped to the maxx/minx/maxz/minz box, and MoveSlender places the tos proxy
 * there by terrain height or navmesh. OnPathComplete then moves the real body to the proxy's spot,
 * and ToggleRenderer decides whether that arrival is shown or re-rolled. On the mountains level,
 * child tentacles with trails, oscillator and comehither parts chase the player while it is seen.
 */
using System;
using System.Collections;
using System.Linq;

using UnityEngine;
using TProxy;
using Random = UnityEngine.Random;

public class SlenderMan : AIBaseScript
{
	/// <summary>
	/// Set by ProximityTest when a ray from the player reaches this object within 30 units; while
	/// true, SlenderLogic only relocates when dist is over 10, on a 20% roll.
	/// </summary>
	public bool chasing;
	public bool porting;
	public bool ported;
	/// <summary>
	/// Step counters, each raised once per SlenderLogic call; makejump is measured against jumptime
	/// and mightport against porttime.
	/// </summary>
	public int makejump, mightport;
	/// <summary>
	/// Band of the last sight sting in LowerSanity (0 near, 1 mid, 2 far); a nearer band may fire
	/// again before the cooldown ends if a farther one fired last.
	/// </summary>
	public int lastsawrange;
	/// <summary>
	/// Raised once per new sighting in LowerSanity; when it reaches angerthreshold, the next port
	/// uses the wider cached ranges and resets it to 0.
	/// </summary>
	public int seencount;
	
	public bool willbeEnabled;
	
	/// <summary>
	/// Every target from CalculateMove and SpawnInFrontOfPlayer has its x and z clamped into this
	/// box; y is left as computed.
	/// </summary>
	public float maxx = 500, minx = 195, maxz = 390, minz = 165;
	public float maxdeviation = 4;
	
	/// <summary>
	/// Counted in FixedUpdate steps; on the facility level on easy, jumptime doubles from 550 to
	/// 1100.
	/// </summary>
	public int jumptime = 550, porttime = 100, angerthreshold = 4;
	
	public Animation anim;
	
	public Terrain gameplayTerrain;
	
	/// <summary>
	/// SightCooldown is true only when more than cooldowntime seconds have passed since
	/// lastsighttime.
	/// </summary>
	protected float lastsighttime;
	protected float cooldowntime = 25;
	protected Material slendermat;
	protected Transform tentacles;
	protected Vector3 center;
	private float speed;
	/// <summary>
	/// Time.time of the last close sting; a catch within 2 seconds of it grants an achievement.
	/// </summary>
	private float timeSinceStartled;
	protected float dist;
	protected int movetype;

	/// <summary>
	/// True while the body is shown; only then does FixedUpdate run ProximityTest and LowerSanity.
	/// </summary>
	protected bool isVisible;
	private bool tentaclesChasing;
	protected Renderer slenderdist;
	
	private Animation tentacleTrailAnim;
	private TrailRenderer[] tentacleTrails;
	private oscillator[] tentacleWaveMovement;
	private comehither[] tentacleChase;
	/// <summary>
	/// Time of the last TentacleChaseCleanup; TentacleChase waits 3 seconds after it.
	/// </summary>
	private float tentacleDelay;
	
	protected void Start()
	{
		base.Start();
		lastsighttime = Time.time;
		slenderdist = transform.FindChild("Distortion").renderer;
		anim = transform.FindChild("Slender").animation;
		model = transform.FindChild("Slender").GetComponentInChildren<SkinnedMeshRenderer>();
		slendermat = model.material;
		tentacles = transform.FindChild("TentacleController");
		// Tentacles start at zero scale; GrowTentacles enlarges them as sanity drops.
		tentacles.localScale = new Vector3(0, 0, 0);
		
		_OnGroundedEvent = new OnGroundedEvent(ToggleRenderer);
		
		audioEngine.slenderRoam.Play(0, gameObject, String.Empty, 500, false);
		
		// Calls the base toggle directly, so the sanity reset and MoveToPlayer start in this
		// class's isEnabled do not run here.
		base.isEnabled(false);
		
		if (Application.loadedLevel == GameManager.lvl_mountains)
		{
			// These arrays are filled only on the mountains level, and the tentacle methods touch
			// them under the same level check.
			tentacleTrails = gameObject.GetComponentsInChildren<TrailRenderer>();
			tentacleWaveMovement = gameObject.GetComponentsInChildren<oscillator>();
			tentacleChase = gameObject.GetComponentsInChildren<comehither>();
		}
		// Navmesh arrival finishes a move through OnPathComplete, the same step the terrain branch
		// of MoveSlender calls directly.
		if (tos.nav != null)
			tos.nav._PathReached += OnPathComplete;
		
		if (Application.loadedLevel == GameManager.lvl_facility && GameManager.isEasy())
		{
			porttime = 100;
			this.jumptime *= 2;
		}
	}
	
	protected void FixedUpdate()
	{
		if (!controls.isPaused() && !view.lost)
		{
			//head height
			center = new Vector3(transform.position.x, transform.position.y + .99f, transform.position.z);
			dist = Vector3.Distance(center, player.transform.position);
			if (isVisible)
				ProximityTest();
			
			// When hidden or not shown, sanity instead recovers 0.1 per step and the roam sound
			// fades 0.05 per step.
			if (!isHidden(true) && isVisible)
			{
				LowerSanity();
			}
			else
			{
				lookAtPlayer();
				slenderdist.enabled = false;
				view.cansee = false;
				view.Sanity += .1f;
				audioEngine.slenderRoam.Volume(Mathf.Clamp01(audioEngine.slenderRoam.Volume(-1, String.Empty) - .05f), String.Empty);
			}
				
			
			SlenderLogic();
		}
	}
	
	protected void ProximityTest()
	{
		
		//checking for a hit can come at a slight decrease in performance, as such only do this check if slender is near the player.
		if (dist < 30)
		{
			RaycastHit hit;
			// The ray is cast from the player toward the head, so hitting this object means
			// nothing stands between them.
			Vector3 dir = center - player.transform.position;

			if (Physics.Raycast(player.transform.position, dir.normalized, out hit))
			{
				if (hit.collider.gameObject == gameObject)
				{
					if (dist <= 2)
					{
						if (Debug.isDebugBuild)
							Debug.Log("Slender - Caught You");

						chasing = false;
						view.caught = true;

						// Example: startled at 10.0 s and caught at 11.5 s gives 1.5, under 2, so
						// the achievement is set.
						if (Time.time - timeSinceStartled < 2f)
							AchievementManager.SetAchievement("INSTAKILLED_ACHIEVEMENT_1", true);
					}
					else
						chasing = true;
				}
			}		
		}
		else
			chasing = false;
	}
	
	protected void SlenderLogic()
	{
		mightport++;
		makejump++;

		// Relocation is skipped outside the mountains while it is in view and progress plus level
		// is below 6; in those cases mightport is reset.
		if (! (Application.loadedLevel != GameManager.lvl_mountains && !isHidden(true) && (view.progress + view.level) < 6))
		{
			if (!view.caught)
			{
				// The wait shrinks by 50 steps per point of progress plus level; with progress 2
				// and level 1, a jump is due after 550 - 150 = 400 steps.
				if(makejump >= jumptime - ((view.progress + view.level) * 50))
				{
					if (!chasing || (dist > 10 && UnityEngine.Random.value <= .2))
					{
						makejump = 0;
					
						// On the mountains it first appears in front of the player, then still
						// goes on to the usual move choice.
						if (Application.loadedLevel == GameManager.lvl_mountains)
							SpawnInFrontOfPlayer();
						// A far player, or a 10% roll, forces a port, but only while progress is
						// below 8.
						if (dist > view.maxrange || UnityEngine.Random.value <= .1)
						{
							if (view.progress < 8)
							{
								CalculateMove(2);
								return;
							}
						}
						// Once mightport passes porttime it resets and a port happens only on a
						// 50% roll, so no move is made on the other half.
						if (mightport > porttime)
						{
							mightport = 0;
							if (UnityEngine.Random.value <= .5)
							{
								CalculateMove(2);
							}
						}
						else
						{
							CalculateMove(1);
						}
						
					}
					
				}
				else if (!model.isVisible && !view.cansee && ported && view.progress > 1)
				{
					if (GameManager.isHardcore())
						speed = view.progress/2 + view.level/2 + .5f;
					else if (GameManager.isEasy())
						speed = view.progress/2 + view.level/4;
					else
						speed = view.progress/2 + view.level/3;
					
					anim.CrossFade("walk");
				}
			}
			else
				this.mightport = 0;
		}
		else
			this.mightport = 0;
	}
	
	protected void MoveSlender(Vector3 moveto)
	{
		if(gameplayTerrain != null)
		{
			// A result equal to the request means no node was used, so the height comes from the
			// terrain sample instead.
			Vector3 nav = GetNodeIfInRange(moveto, 10);
			
			if (nav == moveto)
			{
				if (Debug.isDebugBuild)
					Debug.Log("Slender: Moving based on Terrain hieght sample");
				
				// SampleHeight is relative to the terrain, so the terrain's own y is added.
				tos.transform.position = new Vector3(moveto.x, gameplayTerrain.transform.position.y + gameplayTerrain.SampleHeight(moveto), moveto.z);
			}
			else
			{
				tos.transform.position = nav;
			}
			
			// With terrain the proxy is placed at once, so the move finishes in the same call.
			OnPathComplete();
		}
		else if(tos.nav != null)
		{
			// A request made while the agent is still pathing is dropped.
			if (tos.nav.isBusy())
				return;
			
			NavMeshHit hit = new NavMeshHit();
		
			// Looks for the nearest navmesh point within 100 units using area mask 1; if none is
			// found, the move is abandoned.
			if (NavMesh.SamplePosition(moveto, out hit, 100, 1))
				moveto = hit.position;
			else
			{
				if (Debug.isDebugBuild)
					Debug.Log("Slender[MoveToRandomPoint]: Couldn't get nearest navmesh point at: " + moveto);
				
				return;
			}
		
			if (Debug.isDebugBuild)
				Debug.Log("Slender[MoveToRandomPoint]: Moving to: " + moveto);
		
			tos.nav.SetDestination(moveto, true);
		}
	}
	
	public void OnPathComplete()
	{
		tos.lookAtPlayer();
		
		// On the mountains a proxy closer than view.minrange is not taken up, and the body stays
		// where it was.
		if(Application.loadedLevel == GameManager.lvl_mountains && Vector3.Distance(tos.transform.position, player.transform.position) < view.minrange)
			return;
		
		// Early on, outside the mountains, with the flashlight focused, the move is put off unless
		// the proxy is hidden and the body is hidden or not shown; after half a second it tries
		// again behind the player.
		if (Application.loadedLevel != GameManager.lvl_mountains && (view.progress + view.level) < 6 && !(tos.isHidden(true) && (isHidden(true) || !isVisible)) && flashlight.isOnAndFocused())
		{
			Invoke("RetryMoveSlender", .5f);
			
			if (Debug.isDebugBuild)
				Debug.Log("Slender - Move Failed. Retrying behind the player - Slender hidden: " + isHidden(true) + "Tos: " + tos.isHidden(true));
		}
		else
		{
			// The proxy spot is saved and the proxy parked at the origin before the body is
			// hidden, moved there and shown again; showing it may start a new CalculateMove.
			Vector3 lastpos = tos.transform.position;
			
			tos.transform.position = Vector3.zero;
			ToggleRenderer(false);

			if (Debug.isDebugBuild)
				Debug.Log("Slender - Moved to: " + tos.transform.position + "Player is at: " + player.transform.position);
			
			transform.position = lastpos;
			ToggleRenderer(true);
			ported = true;
			porting = false;
		}
	}
	
	private void RetryMoveSlender()
	{
		// Aims opposite the proxy as seen from the player: a proxy 10 units east gives a target
		// minrange to maxrange units west.
		MoveSlender(player.transform.position + ((player.transform.position - tos.transform.position).normalized * UnityEngine.Random.Range(view.minrange, view.maxrange)));
	}
	
	public void CalculateMove(int pmovetype)
	{
		// Returns before porting is set when the controller has no ground surface.
		if (controller.surface == null)
			return;
		porting = true;
		movetype = pmovetype;
		
		int movemode;
		Vector2 newposition;
		Vector3 movepos = Vector3.zero;
		
		//Mode: Normal Movement
		if (movetype == 1)
		{
			//Distant
			if (dist > view.minrange)
			{
				movemode = 1;
				
				// Steps maxdeviation units, 4 by default, straight toward the player.
				movepos = transform.position + ((player.transform.position - transform.position).normalized * (maxdeviation));
				
				MoveSlender(movepos);
			}
			else
			{
				movemode = 2;
				
				// A normalized unit-circle point gives a direction; each axis then gets its own
				// radius of minrange plus 1 to maxdeviation, keeping the head height for y.
				newposition = UnityEngine.Random.insideUnitCircle.normalized;
				movepos = (center + new Vector3( newposition.x * (view.minrange + Random.Range(1.0f, maxdeviation)) , 0, newposition.y * (view.minrange + Random.Range(1.0f, maxdeviation))));

				movepos = new Vector3(Mathf.Clamp(movepos.x, minx, maxx), movepos.y, Mathf.Clamp(movepos.z, minz, maxz));
				MoveSlender(movepos);
			}
			
			if (Debug.isDebugBuild)
				Debug.Log("Slender - Move 1-" + movemode + " At: " + movepos);
		}
		
		//Mode: Port
		else if (movetype == 2)
		{
			float minrange, maxrange;
			
			// On a surface whose name lacks "Terrain" there is a 50% chance, and once seencount
			// reaches angerthreshold it is certain, to port using the cached ranges scaled by
			// necessaryprogress, with the upper one divided by 1.5.
			if ((controller.surface.name.IndexOf("Terrain") == -1 && UnityEngine.Random.value > .5f) || seencount >= angerthreshold)
			{
				movemode = 1;
				seencount = 0;
				
				minrange = (view.minRangeCache * view.necessaryprogress);
				maxrange = (view.maxRangeCache * (view.necessaryprogress / 1.5f));
			}
			else
			{
				movemode = 2;
				
				minrange = view.minrange;
				maxrange = view.maxrange;
			}
			
			newposition = UnityEngine.Random.insideUnitCircle.normalized;
			// Each axis draws its own distance in the chosen range, so the ring is uneven.
			movepos = (player.transform.position + new Vector3( newposition.x * UnityEngine.Random.Range(minrange,maxrange) , 0, newposition.y * UnityEngine.Random.Range(minrange,maxrange)));
			movepos = new Vector3(Mathf.Clamp(movepos.x, minx, maxx), movepos.y, Mathf.Clamp(movepos.z, minz, maxz));
			MoveSlender(movepos);

			if (Debug.isDebugBuild)
				Debug.Log("Slender - Move 2-" + movemode + " - movepos:" + movepos);
		}
	}
	
	protected void LowerSanity()
	{
		lookAtPlayer();
	
		if (!tentaclesChasing)
			TentacleChase();
	
		// The roam sound rises 0.5 per step, capped at 1.
		audioEngine.slenderRoam.Volume(Mathf.Clamp01(audioEngine.slenderRoam.Volume(-1, String.Empty) + .5f), String.Empty);
		if (audioEngine.music1 == null)
		{
			view.ProgressChange(99,99);
		}
		// view.cansee is set true at the end of this method, so seencount rises once per sighting,
		// not once per step.
		if (view.cansee == false)
		{
			seencount++;
		}
	
		float sanityLoss;
		
		// The loss halves every 10 units with the flashlight and every 5 without: at dist 10 it is
		// 0.5 and 0.25.
		if (flashlight.isOnAndFocused())
			sanityLoss = Mathf.Pow(2, -dist/10);
		else
			sanityLoss = Mathf.Pow(2, -(dist * 2)/10);
		
		if (!anim.IsPlaying("dramatic1") && !anim.IsPlaying("dramatic2"))
		{
			if (UnityEngine.Random.value > .25f)
				anim.CrossFade("idle", .5f);
			else
				anim.CrossFade("idle2", .5f);
		}
		
		// Three sting bands, under 15, 25 and 45 units, are tried nearest first, and each resets
		// the sight cooldown; the nearest also needs it on screen.
		if (dist < 15 && (SightCooldown() || lastsawrange > 0))
		{
			if (IsVisibleInPlayerView())
			{
				timeSinceStartled = Time.time;
				lastsawrange = 0;
				view.SpeedBurst();
				
				glitch.GlitchEffect(.16f, .5f);
				view.audioEngine.slendersight3.Play(1f, null, string.Empty, 500, false);
				HapticsManager.SetVibration(0, true, 1f);
				StartCoroutine(StopVibration());
				if (dist < 6)
					anim.CrossFade("dramatic2", .2f);
				else
					anim.CrossFade("dramatic1", .2f);
				
				ResetSightCooldown();
			}		
		}
		else if (!view.cansee && dist < 25 && (SightCooldown() || lastsawrange > 1))
		{
			lastsawrange = 1;
			glitch.GlitchEffect(.16f, 60f);
			view.audioEngine.slendersight2.Play(1f, null, string.Empty, 500, false);
			
			ResetSightCooldown();
		}
		else if (!view.cansee && SightCooldown() && dist < 45)
		{
			lastsawrange = 2;
			glitch.GlitchEffect(.16f, 50f);
			view.audioEngine.slendersight1.Play(1f, null, string.Empty, 500, false);
			
			ResetSightCooldown();
		}
		
		view.cansee = true;
		view.Sanity -= sanityLoss;
		
		// The distortion renderer flickers on for about a quarter of the steps.
		if (UnityEngine.Random.value < .25f) slenderdist.enabled = true;
		else slenderdist.enabled = false;
		
		// GrowTentacles repeats every 0.02 s until sanity above 80 cancels it, or until hiding
		// cancels all invokes.
		if (!IsInvoking("GrowTentacles"))
		InvokeRepeating("GrowTentacles", 0.0f, 0.02f);
	}
	
	public void GrowTentacles()
	{
		if (view.Sanity > 80)
		{
			tentacles.localScale = new Vector3(0, 0, 0);
			CancelInvoke("GrowTentacles");
		}
		else
		{
			// Scale grows as sanity falls below 80: at 40 it is 0.4 on x and y and 0.25 on z.
			tentacles.localScale = new Vector3((80-view.Sanity) * .010f, (80-view.Sanity) * .010f, (80-view.Sanity) * .00625f);
		}
		
		// After a loss, or on the mountains, a fixed full size overrides the computed one.
		if (view.lost || Application.loadedLevel == GameManager.lvl_mountains)
		{
			tentacles.localScale = new Vector3(.8f, .8f, .5f);
		}
	}
	
	public void isEnabled(bool toggle)
	{
		TentacleChaseCleanup();
		audioEngine.slenderRoam.Volume(0f, String.Empty);
		
		ported = false;
		if (!isHidden(true))
		{
			glitch.GlitchEffect(.12f, 100f);
		}
		// With the counters at their thresholds, the first SlenderLogic step after this is already
		// due to jump or port.
		makejump = this.jumptime;
		mightport = porttime;
		view.Sanity = 100;
		
		// Disabling stops every coroutine here, including MoveToPlayer and StopVibration.
		if(toggle)
			StartCoroutine(MoveToPlayer());
		else
			StopAllCoroutines();
		
		base.isEnabled(toggle);
	}
	
	public void ToggleRenderer(bool toggle)
	{
		TentacleChaseCleanup();
		
		if (toggle)
		{
			// From progress 6 on, or on the mountains, an arrival that can be seen is shown with a
			// glitch.
			if ((!isHidden(true) || !tos.isHidden(true)) && (view.progress >= 6 || Application.loadedLevel == GameManager.lvl_mountains) )
			{
				isVisible = true;
				glitch.GlitchEffect(.16f, 500f);
				model.material = slendermat;
			}
			else if ((!isHidden(true) || !tos.isHidden(true)) && 
				    view.progress <= 6 &&
				    Application.loadedLevel != GameManager.lvl_kate && Application.loadedLevel != GameManager.lvl_mountains)
			{
				if (Debug.isDebugBuild)
					Debug.Log("Slender - Caught a glitchport. Re-calculating move.");
				CalculateMove(2);
			}
			else
			{
				// A hidden arrival is shown without a glitch, and both counters restart so the
				// next move waits a full interval.
				mightport = 0;
				makejump = 0;
				isVisible = true;
				model.material = slendermat;
			}
		}
		else
		{
			isVisible = false;
			model.material = transmat;
			tentacles.localScale = new Vector3(0, 0, 0);
			// Cancels every pending invoke on this object, including GrowTentacles and
			// RetryMoveSlender.
			CancelInvoke();
		}
	}
	
	private bool SightCooldown()
	{
		if ( Time.time > cooldowntime + lastsighttime )
		{
			return true;
		}
		else
			return false;
	}
	
	private void ResetSightCooldown()
	{
		lastsighttime = Time.time;
	}
	
	private void TentacleChase()
	{
		if(Application.loadedLevel == GameManager.lvl_mountains)
		{
			if (Time.time - tentacleDelay < 3f)
				return;

			tentaclesChasing = true;
			
			//Activate Tentacle Chase
			foreach (oscillator t in tentacleWaveMovement)
			{
				t.enabled = true;
			}
			//Aiming: Target the player and chase.
			foreach (comehither t in tentacleChase)
			{
				t.enabled = true;
				if (GameManager.isHardcore())
					t.speed = Mathf.Clamp(24 * (view.progress / view.necessaryprogress), 4, 6);
				else
					t.speed = Mathf.Clamp(24 * (view.progress / view.necessaryprogress), 3, 5);
			}
			foreach (TrailRenderer t in tentacleTrails)
			{
				if (!t.audio.isPlaying)
					t.audio.Play();
				// Setting the time to 0 clears the old trail before it is lengthened to 50.
				t.time = 0;
				t.time = 50;
				t.enabled = true;
			}
		}
	}
	
	private void TentacleChaseCleanup()
	{
		if (Application.loadedLevel == GameManager.lvl_mountains)
		{
			//Cleanup Tentacles
			foreach (oscillator t in tentacleWaveMovement)
			{
				t.enabled = false;
			}
			foreach (comehither t in tentacleChase)
			{
				// Puts each chaser back at the local position it recorded in Start.
				t.transform.localPosition = t.localpos;
				t.enabled = false;
			}
			foreach (TrailRenderer t in tentacleTrails)
			{
				t.time = 0;
			}
			tentacleDelay = Time.time;
			tentaclesChasing = false;
		}
	}
	
	public void TentacleFullCleanup()
	{	
		//Cleanup Tentacles
		foreach (TrailRenderer t in tentacleTrails)
		{
			t.enabled = false;
			if (t.audio != null)
				t.audio.Stop();
		}
	}
	
	/* override from AIBaseScript because of touch tentacles */
	private bool isHidden(bool checkExtremeties = true)
	{
		if (Application.loadedLevel == GameManager.lvl_mountains)
		{
			// On the mountains, any visible tentacle trail means it is not hidden.
			foreach (TrailRenderer t in tentacleTrails)
			{
				if (t.isVisible)
				{
					return false;
				}
			}
		}
		return base.isHidden(checkExtremeties);
	}
	
	public void SpawnInFrontOfPlayer()
	{
		if (Debug.isDebugBuild)
			Debug.Log("Slender - Moving in front of the player.");
		
		porting = true;
		movetype = 1;
		
		// The target lies along the camera's forward direction, minrange to maxrange away.
		Vector3 movepos = player.transform.position + (cam.transform.forward * Random.Range(view.minrange, view.maxrange));
		movepos = new Vector3(Mathf.Clamp(movepos.x, minx, maxx), movepos.y, Mathf.Clamp(movepos.z, minz, maxz));
		MoveSlender(movepos);
	}
	
	public IEnumerator MoveToPlayer()
	{
		float gravity = 0;
		while (true)
		{
			// It walks toward the player only while hidden and once progress is above 1.
			if (isHidden(true) && view.progress > 1)
			{
				Vector3 direction = (player.transform.position - transform.position).normalized;
				direction = direction * speed * Time.deltaTime;
				// Fall speed builds by 9.81 per second while airborne and resets to 0 once
				// grounded.
				gravity -= 9.81f * Time.deltaTime;
				if (charcontroller.isGrounded)
					gravity = 0;
				charcontroller.Move(new Vector3(direction.x, gravity * Time.deltaTime, direction.z));
			}
			yield return null;
		}
	}
	
	private IEnumerator StopVibration()
	{
		yield return new WaitForSeconds(0.8f);
		HapticsManager.StopVibration(0);
	}
}
