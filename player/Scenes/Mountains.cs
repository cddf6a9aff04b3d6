// Scene 8 (the mountains): the shared gameplay objects with MountainsAudio, then the way out of the fire along +z from
// the player's start at (0, 1, 0): the rock collapse (z 4), the three escape markers (z 8, 12, 16), the falling trees
// (z 20), the building's door (z 30), the room where the flashlight dies (z 34), the notebooks (z 38: x 0 and 3), the end
// door (z 42) and Kate (z 48) with the chaser behind her. The large fire volume burns at x -6 beside the start; the maze's
// chokes and the fire wall stand off the way. Slender waits far off, in the area his inspector bounds allow.
using UnityEngine;
using static Layout;

public static class MountainsScene
{
	public static void Register()
	{
		Engine.RegisterScene(8, Mountains);
	}

	// A trigger box of the given width across the way (4 m high, 1 m deep), sized by its scale (as the box CollapseTrees
	// puts in its place).
	static GameObject Trigger(string name, float x, float z, float width, params System.Type[] types)
	{
		GameObject go = At(Obj(name, null, types), x, 1f, z);
		go.AddComponent<BoxCollider>().isTrigger = true;
		go.transform.localScale = new Vector3(width, 4f, 1f);
		return go;
	}

	static GameObject Solid(string name, GameObject parent, float x, float y, float z)
	{
		return At(Shown(name, parent, typeof(BoxCollider)), x, y, z);
	}

	static void Mountains()
	{
		Gameplay.Build(typeof(MountainsAudio));
		GameObject cam = GameObject.Find("FPS/Main Camera");
		cam.GetComponent<PlayerScript>().necessaryprogress = 3;	// the markers
		Shown("V-Light", cam);
		Shown("PlayerViewDistortion", cam).SetActive(false);
		GameObject guicam = GameObject.Find("GUICam");
		Shown("GUI_Bat", guicam);
		Shown("GUI_BatLife", guicam);
		Obj("DummyFPS", null);
		Obj("Teleport", null).transform.position = new Vector3(0f, 1f, 6f);
		Add<camera_effects_tween>("Light Settings_Fire", null);
		Solid("Storage Building", null, 20f, 1f, -10f);
		GameObject ground = At(Obj("Terrain", null, typeof(BoxCollider)), 0f, -0.5f, 20f);
		ground.transform.localScale = new Vector3(60f, 1f, 80f);

		// The fire: the emitters' points, the rocks that close the way back (Barricade), the big fire volume beside the start.
		foreach (string size in new[] { "Large", "Medium", "Small" })
			At(Obj("Point", Obj("Fire Emitter " + size, null, typeof(EffectTrackerBehaviour), typeof(FirePoints))), -10f, 0f, 10f);
		CollapseRocks rocks = Trigger("Rock Collapse", 0f, 4f, 6f, typeof(CollapseRocks)).GetComponent<CollapseRocks>();
		rocks.TV = Solid("TV", null, 10f, 1f, 0f);
		rocks.TVShack = Solid("TVShack", null, 12f, 1f, 0f);
		rocks.towerfirelight = Obj("Tower Fire Light", null, typeof(Light));
		Solid("Barricade", null, 0f, 1f, -3f);
		FireVolume large = Trigger("FireVolumeLarge", -6f, 0f, 2f, typeof(FireVolume)).GetComponent<FireVolume>();
		large.fireDamage = 0.5f;
		large.fireTickTime = 1f;
		large.fire_texture = new Texture2D(2, 2);

		GameObject follow = Obj("Embers Follow", null, typeof(ParticleEmitter), typeof(follow));
		GameObject embers = Obj("Embers", null, typeof(ParticleEmitter));
		foreach (float z in new[] { 8f, 12f, 16f })
		{
			ProgressMarker marker = Trigger("Escape Marker", 0f, z, 6f, typeof(ProgressMarker)).GetComponent<ProgressMarker>();
			marker.followplayer = follow.GetComponent<follow>();
			marker.embers = embers;
		}
		GameObject trees = Trigger("Tree Collapse", 0f, 20f, 6f, typeof(CollapseTrees));
		foreach (float x in new[] { -4f, 4f })
			Solid("Tree", trees, x, 4f, 20f);
		At(Obj("Fire Small", trees), 2f, 0f, 20f);

		// The maze: each choke is closed (destroyed) on some of its paths; the open ones keep their fires off.
		GameObject maze = Obj("Maze", null, typeof(MazeScript));
		for (int i = 0; i < 2; i++)
		{
			GameObject choke = Solid("Choke " + i, maze, -20f, 1f, 10f + 6f * i);
			choke.AddComponent<MazeChoke>().DisabledForPath = new[] { i == 0, i == 1 };
			Obj("Fire Medium", choke);
		}
		GameObject wall = At(Obj("Fire Wall", null, typeof(EffectTrackerBehaviour), typeof(FireWall)), 20f, 0f, 40f);
		At(Obj("Firewall LeftPoint", wall), 16f, 1f, 40f);
		At(Obj("Firewall RightPoint", wall), 20f, 1f, 40f);
		At(Obj("Firewall LeftEndPoint", wall), 16f, 1f, 20f);
		At(Obj("Firewall RightEndPoint", wall), 20f, 1f, 20f);

		// The building: its door slams behind the player, then the flashlight dies in the next room.
		EnterBuilding building = Trigger("Enter Building", 0f, 30f, 6f, typeof(camera_effects_tween), typeof(EnterBuilding))
			.GetComponent<EnterBuilding>();
		building.fakeBackground = Obj("Fake Background", null);
		building.dust = Obj("Dust", null);
		building.hinge = At(Obj("Building Door Hinge", null), 3f, 1f, 29f);
		building.fire1 = Obj("Fire 1", null);
		building.fire2 = Obj("Fire 2", null);
		building.fire3 = Obj("Fire 3", null);
		Trigger("Flashlight Dies", 0f, 34f, 6f, typeof(FlashlightDies)).GetComponent<FlashlightDies>().closeDoor =
			At(Item<interaction_player_doorState>("Room Door", null).gameObject, 3f, 1f, 33f);

		// The notebooks; both read bring Kate (and the chaser's end) and clear Charlie and the stairs' block.
		GameObject kate = Trigger("Kate", 0f, 48f, 6f, typeof(KateFinal));
		Shown("Distortion", kate);
		kate.SetActive(false);
		GameObject charlie = Shown("Charlie", null);
		GameObject stairs = Solid("Stair Collision", null, -10f, 1f, 44f);
		BurntNotebook burnt = At(Item<BurntNotebook>("BurntNotebook", null).gameObject, 0f, 1.8f, 38f).GetComponent<BurntNotebook>();
		CRFinal cr = At(Item<CRFinal>("CRFinal", null).gameObject, 3f, 1.8f, 38f).GetComponent<CRFinal>();
		burnt.crfinal = cr;
		cr.burntnotebook = burnt;
		burnt.readingMaterial = cr.readingMaterial = new Texture2D(2, 2);
		burnt.kate = cr.kate = kate;
		burnt.charlie = cr.charlie = charlie;
		burnt.stairCollision = cr.stairCollision = stairs;
		Trigger("End", 0f, 42f, 6f, typeof(End)).GetComponent<End>().door =
			At(Item<interaction_player_clickdoor>("End Door", null).gameObject, 3f, 1f, 41f);

		GameObject chaser = At(Obj("ChaserFinal", null, typeof(NavMeshAgent), typeof(CharacterController), typeof(MoveWithAnimation),
			typeof(ChaserFinal)), 0f, 1f, 52f);
		GameObject lauren = At(Obj("Lauren Dead", null, typeof(Animator)), 2f, 0f, 50f);
		lauren.SetActive(false);
		ChaserMesh(chaser).laurendead = lauren;
		KateFinal final = kate.GetComponent<KateFinal>();
		final.Chaser = chaser.GetComponent<ChaserFinal>();
		final.distcheck = kate.transform;
		At(Obj("CameraEndHere", null), 0f, 3f, 44f);

		Slender(typeof(SlenderMan), 300f, 1f, 300f);
	}
}
