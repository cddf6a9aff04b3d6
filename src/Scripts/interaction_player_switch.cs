/*
 * Drives the generators the player must activate. Each click, which in hardcore first costs a gas
 * canister, raises the shared view progress, shrinks its ranges and escalates the chaser, while
 * every generator in the scene lights one more panel lamp. SpawnSwitches places copies of the
 * scene's Generator object at shuffled spawn points and, in hardcore, places gas canisters; Start
 * removes the canisters in other modes. A clicked generator turns its own lights green shortly
 * afterwards and ignores later clicks.
 */
using UnityEngine;
using System.Collections;

public class interaction_player_switch : interaction_player_object {	
		
	public Light consolelight;
	public GameObject gascanister;
	private ElevatorScript elevator;
	
	private Light[] generatorLights;

	private Transform mainlight;	
	
	private SlidingDoors[] doors;
	private ClosingDoor closingDoor;
	private LightsOn lightson;
	/// <summary>
	/// The scene's Generator object, used as the template that SpawnSwitches copies.
	/// </summary>
	private GameObject self;
	
	
	void Awake()
	{
		base.Awake();
		
		GameObject go = GameObject.Find("Facility");
		doors = go.GetComponentsInChildren<SlidingDoors>();
		closingDoor = go.GetComponentInChildren<ClosingDoor>();		
	}
	
	void OnEnable()
	{	
		cHighlightColor = cInteractableColor;
		self = GameObject.Find("Generator");
		
		mainlight = transform.FindChild("mainlight");
		lightson = GameObject.Find("Triggers").GetComponent<LightsOn>();
		elevator = GameObject.Find("Elevator").GetComponent<ElevatorScript>();
		generatorLights = transform.FindChild("generatorpiece").GetComponentsInChildren<Light>();	
		
		_ObjectClicked = new ObjectClickedEvent(OnObjectClicked);	
	}
	
	protected void Start()
	{
		base.Start();
		Invoke("DestroyCans", 0.2f);
	}
	
	void DestroyCans()
	{
		// In any mode other than hardcore, every gas can spawn point and canister is destroyed.
		if(!GameManager.isHardcore())
		{
			GameObject[] gasCanSpawns = GameObject.FindGameObjectsWithTag("GasCanSpawn");			
			foreach(GameObject cans in gasCanSpawns)
			{
				Destroy(cans);
			}
			
			GameObject[] gasCanisters = GameObject.FindGameObjectsWithTag("GasCanister");
			foreach(GameObject canister in gasCanisters)
			{
				Destroy(canister);
			}
		}
	}
	
	void OnObjectClicked( bool pbClicked )
	{
		if (pbClicked)
		{
			if(bHighlightable)
			{
				// In hardcore each activation costs one Gas Canister; without one, the click only
				// shows a message and the generator stays usable.
				if(GameManager.isHardcore() && inventory_player_manager.HasHowMany("Gas Canister") == 0)
				{
					gamegui.InitializeGUI("gascanistermissing", 3f, GUIManager.displayanimations.FADEINOUT, 1);
					return;
				}
				else if(GameManager.isHardcore())
				{
					inventory_player_manager.RemoveItem("Gas Canister");
					gamegui.InitializeGUI("gascanremove", 3f, GUIManager.displayanimations.FADEINOUT, 1);
				}
				
				// Clearing bHighlightable makes this generator ignore later clicks.
				bHighlightable = false;
				view.toolong=15000; //set how long player has to wait before next event
				view.progress++;
				// Each activation shrinks the ranges by a fixed share of their cached values: with
				// minRangeCache 100 and necessaryprogress 5, minrange drops 20 per generator and
				// maxrange drops maxRangeCache/7.5; minrange is then kept within 15..150.
				view.minrange-=view.minRangeCache/view.necessaryprogress;
				view.maxrange-=view.maxRangeCache/(view.necessaryprogress*1.5f);
				view.minrange = Mathf.Clamp(view.minrange,15f,150f);
				
				// Escalation by generator count: the first opens the facility; the second sets
				// level 2 and enables the chaser after a random 10–25s; the third cancels this
				// component's pending invokes and enables the chaser at once; later ones make it
				// start chasing.
				if(view.progress <= 1)
				{
					ObjectiveManager.SetObjective(ObjectiveManager.objectives.ACTIVATEGENERATORS,false);
					consolelight.enabled = true;						
					// The closing door is snapped to its closed angle around Y, keeping its other
					// angles.
					closingDoor.transform.localEulerAngles = new Vector3(closingDoor.transform.localEulerAngles.x, closingDoor.closedDegrees, closingDoor.transform.localEulerAngles.z);
					StartCoroutine(OpenDoors());
				}
				else if(view.progress <= 2)
				{
					view.level=2;
					
					if(!Game.chaserv2.enabled)
					{
						Invoke("EnableChaser", Random.Range(10f, 25f));
					}
				}
				else if(view.progress <= 3)
				{
					if(!Game.chaserv2.enabled)
					{
						CancelInvoke();
						EnableChaser();
					}
				}
				else if(view.progress > 3)
				{
					Game.chaserv2.StartChasing();
				}

				// Each activation lights one more lamp on every generator's panel, so all panels
				// show the same count.
				ActivatePanelLights();
				audioEngine.generator.Play( 1, gameObject );	
				lightson.Invoke("TurnLightsOn", 2.0f);
				Invoke("EnableSwitch", 0.5f);
				
			}
		}
	}

	void EnableChaser()
	{
		Game.chaserv2.isEnabled(true);
	}

	void EnableSwitch() 
	{
		mainlight.light.color = Color.green;
		mainlight.GetChild(0).light.color = Color.green;		
		elevator.SetElevatorLights();		
	}
	
	public void SpawnSwitches()
    {
		int count = 0;
        // Spawn points are shuffled, then a Generator copy replaces each one until the quota is
        // met: necessaryprogress+2 on easy, necessaryprogress otherwise; e.g. 5 needed gives 7 or
        // 5.
        GameObject[] spawns = SpawnController.ShuffleArrayGameObject(GameObject.FindGameObjectsWithTag("Spawn"));
        foreach (GameObject sp in spawns)
        {
            if (sp != null)
            {
				count++;
                GameObject generator = Instantiate(self, sp.transform.position, sp.transform.rotation) as GameObject;
                Destroy(sp.gameObject);
				
				if(GameManager.isEasy())
				{	
					if(Debug.isDebugBuild)
						Debug.Log("Easy Generators Spawned");
					
					if(count >= view.necessaryprogress+2)
					{
						break;
					}
				}
				else if(count >= view.necessaryprogress)
					{
					if(Debug.isDebugBuild)
						Debug.Log("Normal Generators Spawned");
					break;
				}				
            }
        }
		
		// Debug builds report when fewer than necessaryprogress-1 generators could be placed.
		if(count < view.necessaryprogress-1)
		{
			if(Debug.isDebugBuild)
				Debug.LogError("Error: Not enough generators were spawned");
		}
		
		GameObject[] remainingSpawns = GameObject.FindGameObjectsWithTag("Spawn");
		foreach(GameObject rs in remainingSpawns)
		{
			Destroy(rs.gameObject);
		}
		
		if(GameManager.isHardcore())
		{
			// count starts at 1, so necessaryprogress-1 canisters are placed; e.g. 5 needed gives
			// 4, and every other can spawn point is removed.
			count = 1;
			GameObject[] gasCanSpawns = SpawnController.ShuffleArrayGameObject(GameObject.FindGameObjectsWithTag("GasCanSpawn"));			
			foreach(GameObject sp in gasCanSpawns)
			{
				if(count < view.necessaryprogress)
				{
					Instantiate(gascanister, sp.transform.position, sp.transform.rotation);
					Destroy(sp.gameObject);
				}
				else
				{
					Destroy(sp.gameObject);
				}
				count++;
			}
		}
		
		LightManager droneLight = FindObjectOfType(typeof(LightManager)) as LightManager;
		droneLight.enabled = true;
    }	
	
	/// <summary>
	/// Opens the facility's sliding doors one at a time, with a random pause of 0.5–1s after each.
	/// </summary>
	private IEnumerator OpenDoors(int i = 0)
	{
		while(i < doors.Length)
		{
			audioEngine.slidingDoor.Play(Random.Range(0.5f, 1), doors[i].gameObject);
			doors[i].OpenDoor();					
			i++;
			yield return new WaitForSeconds(Random.Range(0.5f, 1));
		}
	}
	
	private void ActivatePanelLights()
	{
		interaction_player_switch[] switches = (interaction_player_switch[])FindObjectsOfType(typeof(interaction_player_switch));
		foreach(interaction_player_switch sw in switches)
		{
			sw.ActivatePanelLight();
		}
	}
	
	/// <summary>
	/// Turns only the first panel light that is not yet green, so repeated calls light the panel
	/// one lamp at a time; once all lamps are green it does nothing.
	/// </summary>
	public void ActivatePanelLight()
	{
		foreach(Light panelLight in generatorLights)
		{
			if(panelLight.color != Color.green)
			{
				panelLight.color = Color.green;
				return;
			}
		}
	}
}
