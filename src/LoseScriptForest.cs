/*
 * Replaces a normal loss in the forest once enough progress is made, with four fewer needed on
 * easy. On the second forest level a catch ends the game: the plans screen is shown, and the base
 * class loads the main menu. On other levels the player auto-runs from a random EndSpawn point,
 * then another every few seconds, until each point has been used; after that the facility level
 * loads. The component starts disabled, so its full-screen black OnGUI draws only after it is
 * enabled at the last path.
 */
using UnityEngine;
using System.Collections;

public class LoseScriptForest : LoseScript {
	GameObject[] endSpawn;
	/// <summary>
	/// Holds the chosen EndSpawn indices plus one, so the default 0 marks an empty slot.
	/// </summary>
	int[] spawnedLocations;
	int pathsRun = 0;
	bool initiated = false;
	Texture2D texture;

	public Texture2D loadText;
	bool loading = false;

	void Start () {
		base.Start();
		this.endSpawn = GameObject.FindGameObjectsWithTag("EndSpawn");
		this.spawnedLocations = new int[this.endSpawn.Length];
		this.texture = TextureBuilder.CreateBlackTexture();
		// Disabled so OnGUI draws nothing until the final path enables it.
		this.enabled = false;
	}

	public override void PlayerLost(bool effect=true, int loadlevel=9999) {
		if((Game.view.progress >= Game.view.necessaryprogress
			|| (GameManager.isEasy() && Game.view.progress >= Game.view.necessaryprogress - 4))
			&& (!this.initiated || !GameManager.isHardcore())) {
				Game.controls.pauseable = false;
				Game.view.minrange = 18;
				Game.view.maxrange = 20;
				Game.view.caught = false;
				if(Application.loadedLevel == GameManager.lvl_forest2) {
					GameManager.UpdateTimes ();
					this.gamegui.InitializeGUI ("plans", 3, GUIManager.displayanimations.FADEOUT);
                    SaveManager.SetInt("Genesis", 1);
                    if (GameManager.isHardcore ()) {
                    	AchievementManager.SetAchievement ("RETRO_ACHIEVEMENT_1", true);
                    }
					base.PlayerLost(true, GameManager.lvl_mainMenu);
				} else {
					Game.controls.TogglePlayerControls(true);
					Game.controller.AutoRun();
					this.StartCoroutine(RunPath());
				}
		} else {
			// Otherwise a normal loss: any running path stops and the base class handles it with
			// 9999, the same as the default.
			this.StopAllCoroutines();
			base.PlayerLost(true, 9999);
			this.enabled = false;
		}
	}

	IEnumerator RunPath() {
		while(this.pathsRun<this.endSpawn.Length) {
			int breaker = 0;
			Game.view.Stamina = 100;
			Game.view.Scared = 500;
			Game.glitch.GlitchEffect(0.5f, 500);
			int rand;
			// Looks for an unused EndSpawn; after 16 picks it keeps the last one, even if that
			// point was already used.
			do {
				breaker++;
				rand = Random.Range(0, this.endSpawn.Length);
				if(breaker>15) {
					break;
				}
			} while(this.RanPath(rand));
			this.spawnedLocations[this.pathsRun] = rand+1;
			this.pathsRun++;
			Game.player.transform.position = this.endSpawn[rand].transform.position;
			Game.camscript.SetAngle(this.endSpawn[rand].transform.localEulerAngles.y, Game.camscript.Angle.y);
			yield return null;
			// Slender's move is worked out a frame after the teleport, with the player already at
			// the new spot.
			Game.slender.CalculateMove(2);
			
			// After the last point the black overlay turns on, audio is muted after 0.5 s and the
			// facility load starts.
			if(this.pathsRun>=this.endSpawn.Length) {
				this.enabled = true;
    			Game.glitch.GlitchEffect(0.5f, 500);
    			yield return new WaitForSeconds(0.5f);
    			AudioListener.volume = 0f;
    			// Random.Range with ints excludes the maximum, so this wait is always 2 seconds.
    			yield return new WaitForSeconds(Random.Range(2, 3));
    			loading = true;
				Load(GameManager.lvl_facility, LoadingScreen.loadScreens.FACILITY, true, 0.01f, 0f, true);
			}
			yield return new WaitForSeconds(0.5f);
			this.initiated = true;
			Game.glitch.GlitchEffect(7, 10);
			// Waits 3 or 4 seconds before the next point.
			yield return new WaitForSeconds(Random.Range(3, 5));
		}
	}

	/// <summary>
	/// Compares against the stored index+1 values.
	/// </summary>
	bool RanPath(int i) {
		foreach(int location in this.spawnedLocations) {
			if(i+1==location) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Covers the whole screen in black on every GUI pass while enabled, and adds the loading image
	/// in the bottom-right 256×64 area once loading starts.
	/// </summary>
	void OnGUI() {             
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), this.texture);
	if (this.loading) {
			GUI.DrawTexture (new Rect (Screen.width - 256, Screen.height - 64, 256, 64), this.loadText);
		}
	}

}
