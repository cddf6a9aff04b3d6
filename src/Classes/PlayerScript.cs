/*
 * Tracks the player's condition on each physics step. Hurt and scared decay, sanity drains while
 * caught and a loss is reported at zero, and a countdown raises the level when progress stalls.
 * ProgressChange moves progress or level, narrows the min and max ranges, thickens fog, notifies
 * _onProgressChange and picks music from progress + level. Start must run before the first
 * ProgressChange so the range caches hold the starting values.
 */
using UnityEngine;
public class PlayerScript : BaseScript {
	//This script manages the player's state.
	public int progress;
	public int level;
	public int necessaryprogress = 8;
	public int toolongtimer = 12000;
	public int toolong = 12000;
	public int timeshurt;
	public int entangled;
	public bool cansee;
	public bool lost;
	public bool caught;
	public bool invincible;
	public delegate void onProgressChangeEvent(int pprogress);
	public onProgressChangeEvent _onProgressChange;
	/// <summary>
	/// These hold the starting maxrange and minrange from Start. Each ProgressChange subtracts a
	/// fixed share of them, not of the current values.
	/// </summary>
	public float maxRangeCache;
	public float minRangeCache;
	bool updatedTimes;
	public float minrange = 80;
	public float maxrange = 100;
	public float Minrange{
		set{ minrange = Mathf.Clamp(value, 15, 100);}
	}
	/// <summary>
	/// Clamps against minrange as it stands at that moment, so the order in which Maxrange and
	/// Minrange are set matters.
	/// </summary>
	public float Maxrange{
		set{ maxrange = Mathf.Clamp(value, minrange, 150);}
	}
	public float sanity = 100;
	public float stamina = 100;
	public float maxstam = 100;
	public int scared;
	public int Scared{
		get{return scared;}
		set{scared = Mathf.Clamp(value, 0, 15000);}
	}
	public float hurt;
	public float Hurt{
		get{return hurt;}
		set{hurt = Mathf.Clamp(value, 0, 100);}
	}
	public float Sanity{
		get{return sanity;}
		set{sanity = Mathf.Clamp(value, 0, 100);}
	}
	public float Stamina{
		get{return stamina;}
		// Bounded by maxstam at set time; lowering Maxstam later does not re-clamp a stamina value
		// already stored.
		set{stamina = Mathf.Clamp(value, 0, maxstam);}
	}
	public float Maxstam{
		get{ return maxstam;}
		set{ maxstam = Mathf.Clamp(value, 45, 100);}
	}
	// Use this for initialization
	void Start () {
		toolongtimer = toolong;
		maxRangeCache = maxrange;
		minRangeCache = minrange;
	}
	void FixedUpdate () {
		if(Game.values == null){
			return;
		}
		if (!controls.isPaused() && !lost && startgame.gamestarted){
			if(Hurt > 0){
				// Loses 1/timeshurt per step; with timeshurt at zero the step is infinite and the
				// clamp drops Hurt straight to 0.
				Hurt -= (1f/timeshurt);
			}
			if(Scared > 0){
				Scared--;
			}
			if(caught && !lost){
				if(controls.hasControl()){
					controls.TogglePlayerControls(false);
				}
				// Aims 3 units above the slender's position, and the Slerp eases the view toward
				// it over several steps instead of snapping.
				var targetposition = new Vector3(slender.transform.position.x, slender.transform.position.y + 3, slender.transform.position.z);
				var targetlookrotation = Quaternion.LookRotation(targetposition - transform.parent.position);
				if(GameManager.VREnabled()){
					Game.dummyFPS.transform.rotation = Quaternion.Slerp(Game.dummyFPS.transform.rotation, targetlookrotation, 
					                                                                  Time.deltaTime * 1.6f);
				} else {
					transform.parent.rotation = Quaternion.Slerp(transform.parent.rotation, targetlookrotation, 
					                                                                  Time.deltaTime * 1.6f);
				}
			} 
			if(caught){
				// Starting from 100 with nothing else changing sanity, this drain reaches 0 on
				// about the 182nd caught step and the loss below fires.
				Sanity -= 0.55f;
			}
			if(Sanity <= 0){
				endgame.PlayerLost(true, 9999);
			}
			if(startgame.gamestarted && progress < necessaryprogress &&
			   Application.loadedLevel != GameManager.lvl_flashback &&
			   Application.loadedLevel != GameManager.lvl_mountains &&
			   Application.loadedLevel != GameManager.lvl_intro &&
			   Application.loadedLevel != GameManager.lvl_homestead &&
			   Application.loadedLevel != GameManager.lvl_charlie){
				toolongtimer--;
				if(toolongtimer <= 0){
					toolongtimer = toolong;
					if(slender != null && !slender.enabled && Application.loadedLevel == GameManager.lvl_forest){
						slender.isEnabled(true);
					}
					if(chaser != null && !chaser.enabled && progress >= 1 && Application.loadedLevel == GameManager.lvl_facility){
						chaser.isEnabled(true);
					}
					// Passes the current progress instead of 99, so a timer expiry also narrows
					// the ranges, sets fog and restarts the timer at 15000 rather than at toolong.
					if(progress + level <= necessaryprogress){
						ProgressChange(progress, level + 1);
					}
				}
			}
		}
	}
	/// <summary>
	/// Sets scared to 600 steps and tops up only low stamina, so 10 becomes 35 while 15 or more is
	/// left alone.
	/// </summary>
	public void SpeedBurst(){
		Scared = 600;
		if(Stamina < 15){
			Stamina += 25;
		}
	}
	/// <summary>
	/// A value of 99 in either argument means that value is left unchanged.
	/// </summary>
	public void ProgressChange(int pprogress = 99, int plevel = 99){
		if(plevel != 99){
			level = Mathf.Clamp(plevel, 0, 8);
		}
		if(pprogress != 99){
			progress = pprogress;
			toolongtimer = 15000;
			// With necessaryprogress 8 and starting ranges 100 and 80, each call lowers max by
			// 100/12 ≈ 8.33 and min by 10, so the first call gives 91.67 and 70; min never drops
			// below 15.
			Maxrange = maxrange - (maxRangeCache/(necessaryprogress * 1.5f));
			Minrange = minrange - (minRangeCache/necessaryprogress);
			fog.targetfog = 0.02f + (progress * 0.01f);
			
		}
		if(_onProgressChange != null){
			_onProgressChange(progress);
		}
		if(slender != null && audioEngine.music1 != null){
			if(slender.enabled || slender.willbeEnabled){
				if(Game.chaserv2 == null){
					// Totals of 1, 3, 5 and 7 start music1 to music4 if it is not already playing,
					// and other totals leave the music as it is. All four stop when Game.chaserv2
					// exists or the slender is neither enabled nor about to be.
					if(progress + level == 1 && !audioEngine.music1.isPlaying(string.Empty)){
						audioEngine.music1.Play(1, null, string.Empty, 500, false);
					} else if(progress + level == 3 && !audioEngine.music2.isPlaying(string.Empty)){
						audioEngine.music2.Play(1, null, string.Empty, 500, false);
					} else if(progress + level == 5 && !audioEngine.music3.isPlaying(string.Empty)){
						audioEngine.music3.Play(1, null, string.Empty, 500, false);
					} else if(progress + level == 7 && !audioEngine.music4.isPlaying(string.Empty)){
						audioEngine.music4.Play(1, null, string.Empty, 500, false);
					}
				} else {
					audioEngine.music1.Stop(string.Empty);
					audioEngine.music2.Stop(string.Empty);
					audioEngine.music3.Stop(string.Empty);
					audioEngine.music4.Stop(string.Empty);
				}
			} else {
				audioEngine.music1.Stop(string.Empty);
				audioEngine.music2.Stop(string.Empty);
				audioEngine.music3.Stop(string.Empty);
				audioEngine.music4.Stop(string.Empty);
			}
		}
	}
}
