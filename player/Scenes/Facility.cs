// Scene 6 (the facility): the shared gameplay objects with FacilityAudio, the generator template cloned onto its spawn
// points, the doors, the lights, the elevator and the chaser (ChaserV2) whose pounce clips send the AIAnimationEvents.
// The player wakes at (0, 1, 0) facing +z: the elevator button 2 m ahead, the spawn points every 4 m to the right
// (x 4..32) and two to the left (x -4, -8), the pre-placed gas canister at x -12.
using UnityEngine;
using static Layout;

public static class FacilityScene
{
	static GameObject canister;

	public static void Register()
	{
		Engine.RegisterScene(6, Facility);
		canister = Canister("GasCanister");
		Engine.RegisterResource("Facility/GasCanister", canister);
		ChaserClips();
	}

	// The chasers' pounce (ChaserV2, ChaserFinal): its run-up sends the events that take hold of the player, the attack's
	// loop punches and lets go (RunAway; the chaser's other clips send nothing the scripts need).
	static void ChaserClips()
	{
		Engine.RegisterClipLength("pounce_start", 1.5f);
		Engine.RegisterClipLength("pounce_attack_loop", 2f, true);
		Engine.RegisterAnimationEvent("pounce_start", 0.1f, "SwivelPlayer");
		Engine.RegisterAnimationEvent("pounce_start", 0.4f, "Footstep");
		Engine.RegisterAnimationEvent("pounce_start", 0.8f, "SyncPlayer");
		Engine.RegisterAnimationEvent("pounce_start", 1.4f, "AttackPlayer");
		foreach (float t in new[] { 0.5f, 1.2f })
			Engine.RegisterAnimationEvent("pounce_attack_loop", t, "Punch");
		Engine.RegisterAnimationEvent("pounce_attack_loop", 1.9f, "RunAway");
	}

	static GameObject Canister(string name)
	{
		GameObject can = Item<interaction_player_canister>(name, null).gameObject;
		can.tag = "GasCanister";
		return can;
	}

	static void Facility()
	{
		Gameplay.Build(typeof(FacilityAudio));
		GameObject.Find("FPS/Main Camera").GetComponent<PlayerScript>().timeshurt = 2;	// inspector only: above 1 a pounce may kill
		Obj("DummyFPS", null);
		Obj("Teleport", null).transform.position = new Vector3(0f, 1f, -2f);
		Add<camera_effects_tween>("Light Settings", GameObject.Find("Game Logic"));
		At(Obj("PlayerSpawn", null, typeof(PlayerSpawn)), 0f, 0.5f, 0f).tag = "PlayerSpawn";

		// The generator template (out of the way) and the spawn points its clones take.
		interaction_player_switch generator = Shown("Generator", null, typeof(BoxCollider)).AddComponent<interaction_player_switch>();
		generator.tag = "Switch";
		generator.transform.position = new Vector3(0f, 1f, -100f);
		((BoxCollider)generator.collider).size = new Vector3(2f, 2f, 1f);
		generator.gascanister = canister;
		Obj("mainlight", generator.gameObject, typeof(Light));
		Obj("Lamp", GameObject.Find("Generator/mainlight"), typeof(Light));
		GameObject piece = Obj("generatorpiece", generator.gameObject);
		for (int i = 0; i < 8; i++)
			Obj("Panel Light", piece, typeof(Light));
		foreach (float x in new[] { 4f, 8f, 12f, 16f, 20f, 24f, 28f, 32f, -4f, -8f })
			At(Obj("Spawn", null), x, 1f, 2f).tag = "Spawn";
		At(Canister("GasCanister"), -12f, 1f, 2f);
		for (int i = 0; i < 8; i++)
			At(Obj("GasCanSpawn", null), -40f - 4f * i, 1f, 20f).tag = "GasCanSpawn";

		GameObject facility = Obj("Facility", null);
		generator.consolelight = Obj("Console Light", facility, typeof(Light)).light;
		Obj("Closing Door", facility, typeof(ClosingDoor)).GetComponent<ClosingDoor>().closedDegrees = 90f;
		for (int i = 0; i < 2; i++)
			Obj("Sliding Door", facility, typeof(SlidingDoors));
		Obj("Triggers", null, typeof(LightsOn)).GetComponent<LightsOn>().exceptions =
			new[] { GameObject.Find("Sun").light, GameObject.Find("FPS/Main Camera/Player Flashlight").light };
		LightManager manager = Add<LightManager>("LightManager", null);
		manager.excludeFromSystem = new Light[0];
		manager.enabled = false;

		// The elevator (its script's own height and speed): its lights, its button ahead of the player, the way out at the top.
		Add<ElevatorScript>("Elevator", null);
		GameObject lights = Obj("ElevatorLights", null);
		for (int i = 0; i < 8; i++)
			Obj("Elevator Light", lights, typeof(Light));
		At(Item<interaction_player_elevator>("Elevator Button", null).gameObject, 0f, 1.8f, 2f);
		Trigger<FactoryTransitionScript>("Exit", null, new Vector3(0f, 226.5f, 3f), new Vector3(4f, 4f, 1f));

		Chaser();
		Slender(typeof(SlenderMan), 0f, 1f, -500f);	// summoned while the chaser patrols
	}

	// The chaser, far behind the player, patrolling around its pathing centre on the player's floor; it runs away to the
	// one path node, behind the player's start, and comes back past the player.
	static void Chaser()
	{
		GameObject chaser = At(Obj("Chaser", null, typeof(NavMeshAgent), typeof(CharacterController),
			typeof(GenericNavmeshAgentController), typeof(ChaserAnimation), typeof(ChaserV2)), 16f, 1f, -150f);
		ChaserMesh(chaser);
		ChaserV2 ai = chaser.GetComponent<ChaserV2>();
		ai.pathingCenter = At(Obj("Pathing Center", null), 16f, 1f, -150f).transform;
		ai.bottomFloorHeight = 0f;
		GameObject nodes = Obj("Pathing Nodes", null, typeof(CleanUpNodes));
		At(Shown("Node", nodes), 16f, 1f, 20f);
	}
}
