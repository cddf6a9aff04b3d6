// Scene 14 (the homestead): the shared gameplay objects with HomesteadAudio, then the level's own: the environment tweens,
// the silo generator, the gas canister, the gate key and padlock, the field with its Charlie, the church, the house and
// its chase, the ending. The player starts at (0,1,10) facing +z: ahead (z 13) from left to right the generator, the
// canister, the key and the padlock; the field beyond them; the church, the house and the ending to the left (-x).
using UnityEngine;
using static Layout;

public static class HomesteadScene
{
	public static void Register()
	{
		// Scene 14's builder is registered together with the "Running" clip's root-motion vector
		// and its looping length, so Charlie's run is set up before the level is built.
		Engine.RegisterScene(14, Homestead);
		Engine.RegisterRootMotion("Running", new Vector3(0f, 0f, 7f));	// Charlie's run (the field and the house)
		Engine.RegisterClipLength("Running", 0.8f, true);
	}

	/// <summary>
	/// The row of pickups. Each clickable sits at eye height (1.8) on the line z 13, and only x
	/// changes: generator -3, canister 0, key 3, padlock 6.
	/// </summary>
	static T Clickable<T>(string name, float x) where T : Component
	{
		T item = Item<T>(name, null);
		item.transform.position = new Vector3(x, 1.8f, 13f);
		return item;
	}

	// A trigger volume 2 m deep across the way to the left.
	static T Trigger<T>(string name, float x) where T : Component
	{
		// Inside this class, two-argument calls reach this overload rather than Layout's. The box
		// is centred at (x, 1, 10) and sized 2×4×6, so it spans x±1 and z 7..13. For example, x
		// -22 covers x -23..-21.
		return Layout.Trigger<T>(name, null, new Vector3(x, 1f, 10f), new Vector3(2f, 4f, 6f));
	}

	/// <summary>
	/// The full-effect distance is always a quarter of the activation distance: 10 gives 2.5, 20
	/// gives 5. The enabled flag lets a tween be built switched off.
	/// </summary>
	static camera_effects_tween Tween(string name, float x, float z, float activation, bool enabled)
	{
		camera_effects_tween tween = At(Obj(name, null, typeof(camera_effects_tween)), x, 1f, z).GetComponent<camera_effects_tween>();
		tween.activationDistance = activation;
		tween.fullyActivatedDistance = activation / 4f;
		tween.blendedFog = true;
		tween.enabled = enabled;
		return tween;
	}

	/// <summary>
	/// Each Charlie gets the given components and a skinned-mesh child, and is placed on the ground
	/// (y 0).
	/// </summary>
	static GameObject Charlie(string name, float x, float z, params System.Type[] types)
	{
		GameObject charlie = Obj(name, null, types);
		Obj("Charlie Mesh", charlie, typeof(SkinnedMeshRenderer));
		charlie.transform.position = new Vector3(x, 0f, z);
		return charlie;
	}

	static void Homestead()
	{
		Gameplay.Build(typeof(HomesteadAudio));
		// Gameplay.Build leaves FPS at (0, 1, 0). Moving it here puts the player 3 m in front of
		// the clickable row.
		GameObject.Find("FPS").transform.position = new Vector3(0f, 1f, 10f);
		Obj("SlenderMan", null, typeof(SlenderMan)).GetComponent<SlenderMan>().enabled = false;	// read by the church door; he never comes here

		GameObject field = Charlie("FieldCharlie", 0f, 35f, typeof(Rigidbody), typeof(Animator), typeof(NavMeshAgent), typeof(GenericPathingController), typeof(CharlieFieldAI));
		// Kinematic, so gravity and physics forces do not move this Charlie.
		field.rigidbody.isKinematic = true;
		CharlieFieldAI fieldAI = field.GetComponent<CharlieFieldAI>();
		fieldAI.ScaryImages = new Texture[] { new Texture2D(2, 2) };
		fieldAI.restTime = new Vector2(3f, 6f);
		fieldAI.dashTime = new Vector2(2f, 3f);
		fieldAI.retreatPoint = At(Obj("Field Retreat", null), 0f, 0f, 60f).transform;
		// Layout.Trigger is called directly because the local overload would force a 2×4×6 box.
		// This region spans x -10..10 and z 22..38, which encloses FieldCharlie's start at z 35.
		FieldRegion region = Layout.Trigger<FieldRegion>("FieldRegion", null, new Vector3(0f, 1f, 30f), new Vector3(20f, 4f, 16f));
		region.charlie = fieldAI;
		// Empty arrays are assigned rather than left unset.
		region.cellarGenerators = new interaction_player_homesteadgeneratorcellar[0];
		region.runbysToDisable = new GameObject[0];

		// The far-off Environment tween starts enabled and carries ChangeEnvironment and
		// SetCharlieRange. Of the tweens made below, only the cellar one starts enabled; the silo
		// and field tweens are built disabled.
		camera_effects_tween ending = Tween("Environment", 200f, 200f, 10f, true);
		ending.endingDensity = 0.05f;
		ChangeEnvironment env = ending.gameObject.AddComponent<ChangeEnvironment>();
		ending.gameObject.AddComponent<SetCharlieRange>();
		env.siloTweenToActivate = Tween("Silo Tween", -3f, 18f, 10f, false);
		env.cellarRegion = Tween("Cellar Tween", 50f, 50f, 10f, true);
		env.fieldTweenToActivate = Tween("Field Tween", 0f, 30f, 20f, false);
		env.lenseFlareToDeactivate = Obj("Sun Flare", null);
		env.fieldAiPostGasCanRestTime = new Vector2(4f, 8f);
		env.fieldAiPostGasCanRangeToPlayer = new Vector2(30f, 60f);
		env.fieldAiPostKeyRestTime = new Vector2(2f, 5f);
		env.fieldAiPostKeyRangeToPlayer = new Vector2(15f, 30f);

		interaction_player_homesteadgenerator generator = Clickable<interaction_player_homesteadgenerator>("SiloGenerator", -3f);
		generator.lights = new Light[0];
		generator.lightsToSpawnIn = new GameObject[0];
		// The silo door (z 16) and the monster's audio (z 20) lie behind the generator, on its
		// line x -3.
		generator.doorsToOpen = new GameObject[] { At(Obj("SiloDoor", null, typeof(BoxCollider)), -3f, 1f, 16f) };
		generator.siloMonster = At(Obj("SiloMonster", null, typeof(AudioSource)), -3f, 1f, 20f).audio;
		Clickable<interaction_player_canister>("Gas Canister", 0f);
		Clickable<interaction_player_gatekey>("GateKey", 3f);
		interaction_player_padlock padlock = Clickable<interaction_player_padlock>("Padlock", 6f);
		// The two gates sit at z 14, one metre either side of the padlock at x 6.
		padlock.rightGateToOpen = At(Obj("Gate Right", null), 7f, 1f, 14f);
		padlock.leftGateToOpen = At(Obj("Gate Left", null), 5f, 1f, 14f);

		GameObject house = Charlie("HouseCharlie", -9f, 20f, typeof(BoxCollider), typeof(Animator), typeof(NavMeshAgent), typeof(GenericPathingController), typeof(CharlieChase));
		house.GetComponent<CharlieChase>().ScaryImages = new Texture[] { new Texture2D(2, 2), new Texture2D(2, 2) };
		// Leftward along the way, the triggers run church door -9, house -14, attic -18, chase -22
		// and ending -30.
		GameObject chase = Trigger<StartCharlieHouseChase>("HouseChaseTrigger", -22f).gameObject;
		StartCharlieHouseChase start = chase.GetComponent<StartCharlieHouseChase>();
		start.actor = house;
		start.spawn = At(Obj("Charlie House Spawn", null), -22f, 0f, 25f);
		start.destination = At(Obj("Charlie House Destination", null), -22f, 0f, 10f).transform;
		// The chase trigger starts inactive. The church-door trigger holds a reference to it as
		// the object it sets active.
		chase.SetActive(false);
		HomeSteadSlamDoor2 slam = Trigger<HomeSteadSlamDoor2>("CloseChurchDoorExit", -9f);
		slam.door = At(Obj("ChurchDoor", null), -9f, 1f, 14f);
		slam.charlieSetInactive = house;
		slam.houseChaseTriggerToSetActive = chase;
		EnterHomesteadHouse enter = Trigger<EnterHomesteadHouse>("Enter House", -14f);
		// The house trigger is handed the same door and trigger as the church-door slam.
		enter.churchDoor = slam.door;
		enter.churchDoorTrigger = slam;
		Trigger<EnterAttic>("Enter Attic", -18f);

		EndingSequence end = Trigger<EndingSequence>("EndingTrigger", -30f);
		end.charlie = house;
		end.cameraDropLocation = At(Obj("Camera Drop", null), -31f, 0.2f, 10f).transform;
		end.cameraPickupLocation = At(Obj("Camera Pickup", null), -31f, 1.8f, 10f).transform;
		end.playerRunTarget = At(Obj("Player Run Target", null), -60f, 1f, 10f).transform;
		end.CR = At(Obj("CR", null), -35f, 1f, 12f);
		// CR is placed at x -35 and starts inactive.
		end.CR.SetActive(false);
		At(Obj("Player Start Running", null), -35f, 0f, 10f);
		At(Obj("Teleport", null), 0f, 1f, 18f);
		At(Obj("Teleport3", null), -20f, 1f, 10f);
	}
}
