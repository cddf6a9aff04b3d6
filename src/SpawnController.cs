/*
 * Builds a randomized forest at scene start. Awake loads and shuffles the prefabs for large
 * landmarks, small landmarks and pages, trims the large set, places landmarks at tagged nodes and
 * moves the player to a random spawn. Each placed landmark may receive the next page at one of its
 * Finish-tagged child markers; the other markers are removed. For each landmark a delayed
 * coroutine strips effects on hardcore and stores the landmark in the 20-slot DistanceCull arrays.
 * landmarkindex and pageindex are shared cursors moved by several methods, so the order of calls
 * matters.
 */
using UnityEngine;
using System.Collections;

public class SpawnController : BaseScript {
	Object[] largelandmarks;
	Object[] smalllandmarks;
	Object[] pages;
	Object[] largelandmarkcache;
	/// <summary>
	/// pageindex points to the next page prefab, landmarkindex to the next entry in whichever
	/// landmark array is being placed, cullindex to the next DistanceCull slot.
	/// </summary>
	int pageindex = 0, landmarkindex = 0, cullindex = 0;
	GameObject gate;

	void Awake () {
		base.Awake();
		// Twenty slots, filled one per spawned landmark in cullindex order.
		DistanceCull.dynamicCullGroup = new GameObject[20];
		DistanceCull.dynamicCullDistance = new float[20];
		// Shuffled in place; a slot is set to null once its landmark spawns or is excluded.
		this.largelandmarks = SpawnController.ShuffleArrayObject(Resources.LoadAll("Prefabs/ForestLandmarks/Large", typeof(GameObject)));
		this.smalllandmarks = SpawnController.ShuffleArrayObject(Resources.LoadAll("Prefabs/ForestLandmarks/Small", typeof(GameObject)));
		this.pages = SpawnController.ShuffleArrayObject(Resources.LoadAll("Prefabs/ForestPages", typeof(GameObject)));
		// Runs before SpawnLandMarks so excluded large landmarks are already null when placing
		// starts.
		this.LimitLargeLandmarks();
		this.SpawnLandMarks();
		this.SpawnPlayer();
		this.Invoke("SetLights", 0.5f);
	}

	void SpawnPlayer() {
		// The first shuffled PlayerSpawn is used, and all of them are destroyed afterwards.
		GameObject[] playerspawns = SpawnController.ShuffleArrayGameObject(GameObject.FindGameObjectsWithTag("PlayerSpawn"));
		Game.player.transform.position = playerspawns[0].transform.position;
		Game.camscript.SetAngle(playerspawns[0].transform.localEulerAngles.y, Game.camscript.Angle.y);
		// Each PlayerSpawn must carry a ForestSpawnSettings component, since it is used without a
		// null check.
		ForestSpawnSettings spawnSettings = playerspawns[0].GetComponent<ForestSpawnSettings>();

		if(spawnSettings.gate != null) {
			this.gate = spawnSettings.gate;
			// The gate is hidden at the start and kept so CloseGate can show it again.
			spawnSettings.gate.SetActive(false);
		}

		foreach(GameObject playerspawn in playerspawns) {
			Destroy(playerspawn);
		}
	}

	void SpawnLandMarks() {
		// Each Finish-tagged node gets a large landmark. There are up to 6 tries per node, and
		// these skip null slots; landmarkindex is not reset, so large landmarks are used in order.
		GameObject[] mandatorylandmarks = SpawnController.ShuffleArrayGameObject(GameObject.FindGameObjectsWithTag("Finish"));
		foreach(GameObject mandatorylandmark in mandatorylandmarks) {
			bool found = false;
			int fail = 0;
			do {
				found = this.RandomizeLandMarks(this.largelandmarks, mandatorylandmark);
				fail++;
				if(fail>5) {
					if(Debug.isDebugBuild) Debug.LogError("Couldn't spawn all large landmarks");
					break;
				}
			} while(!found);
		}

		GameObject[] landmarkspawns = SpawnController.ShuffleArrayGameObject(GameObject.FindGameObjectsWithTag("Spawn"));
		foreach(GameObject landmarkspawn in landmarkspawns) {
			// Restarts at the first small landmark for each node, so a node takes the first
			// remaining one it allows.
			this.landmarkindex = 0;
			bool tryNextLandmark;
			SpawnSelector spawnlist = landmarkspawn.GetComponent<SpawnSelector>();
			do {
				tryNextLandmark=false;
				//if a landmark still exists
				if(this.smalllandmarks[this.landmarkindex]!=null) {
					//if the landmark is allowed to spawn at this node
					if(spawnlist.isAllowed(this.smalllandmarks[this.landmarkindex].name)) {
						//spawn it
						this.RandomizeLandMarks(this.smalllandmarks, landmarkspawn);
					} else {
						//if not, check the next landmark
						tryNextLandmark=true;
						this.landmarkindex++;
					}
				} else {
					//if the landmark has already been theoretically spawned check the next landmark
					tryNextLandmark = true;
					this.landmarkindex++;
				}
				
				//if landmarkindex is equal to length of list then it's been spawned
				if(this.landmarkindex >= this.smalllandmarks.Length) {
					//if the array is empty then run this message. This found shouldn't run when spawns are restricted.
					if(SpawnController.ArrayIsEmpty(this.smalllandmarks)) {
						if(Debug.isDebugBuild) Debug.LogWarning("Spawn Failure: No more landmarks to spawn. Destroying spawn point.");
					} else if(Debug.isDebugBuild) {
						Debug.LogWarning("Spawn Failure: Spawn node is being restricted to a landmark that already spawned at a different point. Destroying spawn point.");
					}
					//clean it up
					Destroy(landmarkspawn);
					// Ends the search for this node; Destroy removes the node at the end of the
					// frame.
					break;
				}
			} while(tryNextLandmark);
		}

		// Pages left over after all landmarks are reported only in debug builds.
		if(this.pageindex<this.pages.Length) {
			if(Debug.isDebugBuild) Debug.LogError("Page Error: Not all Pages have spawned");
		}
	}

	/// <summary>
	/// Places landmark[landmarkindex] at the spawn, clears that slot, moves the cursor on, gives
	/// the landmark a page and destroys the node. It returns false if the slot is null, in which
	/// case the cursor still moves on. It also returns false if the cursor is past the end, in
	/// which case the node is destroyed.
	/// </summary>
	bool RandomizeLandMarks(Object[] landmark, GameObject Spawn) {
		if(this.landmarkindex < landmark.Length) {
			if(landmark[this.landmarkindex]==null) {
				this.landmarkindex++;
				return false;
			}
			//spawn landmark
			GameObject SpawnedLandMark = Instantiate(landmark[this.landmarkindex], Spawn.transform.position, Spawn.transform.rotation) as GameObject;
			// Hardcore stripping and cull registration happen 0.2 s later.
			StartCoroutine(SetHardcore(SpawnedLandMark));
			landmark[this.landmarkindex]=null;
			this.landmarkindex++;
			this.SpawnPage(SpawnedLandMark);
			//delete landmark spawn point
			Destroy(Spawn);
		} else {
			//if no more land marks then don't spawn a landmark and just delete it.
			if(Debug.isDebugBuild) Debug.LogWarning("Spawn Failure: More Spawn points exist than prefabs");
			Destroy(Spawn);

			return false;
		}
		return true;
	}

	/// <summary>
	/// Pages go one per landmark in shuffled order; once they run out, later landmarks only lose
	/// their markers.
	/// </summary>
	void SpawnPage(GameObject landmark) {
		if(this.pageindex < this.pages.Length) {
			this.FindPageSpawn(this.pages[this.pageindex], landmark);
			this.pageindex+=1;
		} else {
			this.CleanupPageSpawns(landmark);
		}
	}

	/// <summary>
	/// Passes over the landmark's direct children again and again, with each Finish child chosen at
	/// 25% chance. It needs at least one Finish child, since the loop ends only when one is chosen.
	/// </summary>
	void FindPageSpawn(Object Page, GameObject landmark) {
		while(true) {
			foreach(Transform tr in landmark.transform) {
				if(tr.tag == "Finish" && Random.value > 0.75) {
					GameObject spawnedPage = Instantiate(Page, landmark.transform.position, landmark.transform.rotation) as GameObject;
					// The page is parented first so the marker's local position and rotation can
					// be copied directly.
					spawnedPage.transform.parent = landmark.transform;
					spawnedPage.transform.localPosition = tr.transform.localPosition;
					spawnedPage.transform.localRotation = tr.transform.localRotation; 
					if(Debug.isDebugBuild) Debug.Log("Spawned Page " + (pageindex+1) + " at: " + landmark.transform.name + " - " + landmark.transform.position);
					// All markers are removed, the chosen one too, once the page is in place.
					CleanupPageSpawns(landmark);
					return;
				}
			}
		}
	}

	void CleanupPageSpawns(GameObject landmark) {
		foreach(Transform tr in landmark.transform) {
			if(tr.tag == "Finish") {
				Destroy(tr.gameObject);
			}
		}
	}

	/// <summary>
	/// Fisher–Yates shuffle in place: each index i swaps with a random index from i to the end, and
	/// the same array is returned.
	/// </summary>
	public static Object[] ShuffleArrayObject(Object[] vals) {
		for(int i=0; i<vals.Length; i++) {
			Object temp = vals[i];
			int random = Random.Range(i, vals.Length);
			vals[i] = vals[random];
			vals[random] = temp;
		}
		return vals;
	}

	public static GameObject[] ShuffleArrayGameObject(GameObject[] vals) {
		for(int i=0; i<vals.Length; i++) {
			GameObject temp = vals[i];
			int random = Random.Range(i, vals.Length);
			vals[i] = vals[random];
			vals[random] = temp;
		}
		return vals;
	}

	/// <summary>
	/// True for an empty array or one holding only nulls.
	/// </summary>
	public static bool ArrayIsEmpty(Object[] thearray) {
		foreach(Object item in thearray) {
			if(item!=null) {
				return false;
			}
		}
		return true;
	}

    /// <summary>
    /// Shows the gate stored by SpawnPlayer; does nothing if that spawn had none.
    /// </summary>
    public void CloseGate() {
        if(this.gate != null) {
            this.gate.SetActive(true);
        }
    }

	/// <summary>
	/// On hardcore in the first forest level, destroys every light object except those named Sun or
	/// Flashlight or with a parent named YouLose.
	/// </summary>
	public void SetLights(){
        if (GameManager.isHardcore() && Application.loadedLevel == GameManager.lvl_forest) {
            Light[] lights = FindObjectsOfType(typeof(Light)) as Light[];
            foreach(Light light in lights){
                if(light.gameObject.name != "Sun" && light.gameObject.name != "Flashlight" && light.transform.parent.name != "YouLose" ){
                    Destroy(light.gameObject);
                }
            }
       }
    }

    IEnumerator SetHardcore(GameObject SpawnedLandMark) {
    	// The slot is taken before the wait, so slot order follows spawn order.
    	int index = this.cullindex++;
    	yield return new WaitForSeconds(0.2f);
   		if (GameManager.isHardcore ()) {
			Light[] lights = SpawnedLandMark.GetComponentsInChildren<Light> ();
			foreach (Light intensiveLight in lights) {
				Destroy (intensiveLight.gameObject);
			}
			Lightbeam[] vlights = SpawnedLandMark.GetComponentsInChildren<Lightbeam> ();
			foreach (Lightbeam vlight in vlights) {
				Destroy (vlight.gameObject);
			}
			ParticleSystem[] pSystems = SpawnedLandMark.GetComponentsInChildren<ParticleSystem> ();
			foreach (ParticleSystem pSystem in pSystems) {
				Destroy (pSystem.gameObject);
			}
			AudioSource[] aSources = SpawnedLandMark.GetComponentsInChildren<AudioSource> ();
			foreach (AudioSource aSource in aSources) {
				// Only the AudioSource component is removed, not its object, unlike the lights,
				// beams and particles above.
				Destroy (aSource);
			}
		}

		// The landmark is registered for culling at distance 100 on every difficulty.
		DistanceCull.dynamicCullGroup [index] = SpawnedLandMark;
		DistanceCull.dynamicCullDistance [index] = 100f;
	}

	/// <summary>
	/// Keeps two large landmarks: indices 0 and 1, or the info centre plus index 1 if the info
	/// centre sits at index 2 or later. With five prefabs and the info centre at index 3 the result
	/// is [null, L1, null, InfoCentre, null].
	/// </summary>
	void LimitLargeLandmarks(){
		int excluded_index = 0;
		for (int i = 0; i < this.largelandmarks.Length; i++) {
			if(this.largelandmarks[i].name == "Landmark_L_InfoCentre"){
				excluded_index = i;
			}
		}

		for (int i = 0; i < this.largelandmarks.Length; i++) {
			if(i < 2)
				continue;
			else if(i == excluded_index)
				this.largelandmarks[0] = null;
			else
				this.largelandmarks[i] = null;
		}
	}
}
