// Scenes 5 (the forest's eight pages) and 12 (Genesis): the shared gameplay objects with ForestAudio and LoseScriptForest, the
// ground ("Terrain", Slender's gameplayTerrain, enclosing the origin where his probe waits out of sight), Slender with his probe,
// and the pages: in 5 the landmarks (prefabs "Prefabs/ForestLandmarks/Large" and "/Small") spawned at one clearing 2 m ahead of
// both "PlayerSpawn" points, each holding a page ("Prefabs/ForestPages") at eye height, and two "EndSpawn" points of the escape;
// in 12 eight "Finish" points 61 m apart on the line ahead of the player.
using UnityEngine;
using static Layout;

public static class ForestScenes
{
	public const int GroundLayer = 9;
	const float Ground = 10f;

	static readonly string[] Large = { "Landmark_L_InfoCentre", "Landmark_L_Cabin", "Landmark_L_Campsite" };
	static readonly string[] Small = { "Landmark_S_Canoe", "Landmark_S_Car", "Landmark_S_Outhouse", "Landmark_S_ParkSign",
		"Landmark_S_SUV", "Landmark_S_Tent", "Landmark_S_Tower", "Landmark_S_WaterTower" };

	public static void Register()
	{
		foreach (string name in Large)
			Engine.RegisterResource("Prefabs/ForestLandmarks/Large/" + name, Landmark(name));
		foreach (string name in Small)
			Engine.RegisterResource("Prefabs/ForestLandmarks/Small/" + name, Landmark(name));
		for (int i = 1; i <= 8; i++)
			Engine.RegisterResource("Prefabs/ForestPages/Page" + i, Item<interaction_player_page>("Page" + i, null).gameObject);
		Engine.RegisterScene(5, Forest);
		Engine.RegisterScene(12, Genesis);
	}

	// A landmark: its art and the spot ("Finish") where a page may lie, at eye height.
	static GameObject Landmark(string name)
	{
		GameObject landmark = Shown(name, null);
		GameObject spot = Obj("PageSpot", landmark);
		spot.tag = "Finish";
		spot.transform.localPosition = new Vector3(0f, 1.8f, 0f);
		return landmark;
	}

	static void Forest()
	{
		Level(typeof(SlenderMan));
		GameObject logic = GameObject.Find("Game Logic");
		logic.AddComponent<SpawnController>();
		logic.AddComponent<gameObjectOnOff>().gameObjects = new GameObject[0];

		PlayerSpawn(new Vector3(300f, Ground + 1f, 250f), 0f);
		PlayerSpawn(new Vector3(300f, Ground + 1f, 254f), 180f);
		for (int i = 0; i < 8; i++)
		{
			GameObject point = Obj(i < 2 ? "LandmarkLarge" : "LandmarkSmall", null);
			point.tag = i < 2 ? "Finish" : "Spawn";
			if (i >= 2)
				point.AddComponent<SpawnSelector>();
			point.transform.position = new Vector3(300f, Ground, 252f);
		}
		foreach (Vector3 at in new[] { new Vector3(420f, Ground + 1f, 330f), new Vector3(470f, Ground + 1f, 380f) })
		{
			GameObject end = Obj("EndSpawn", null);
			end.tag = "EndSpawn";
			end.transform.position = at;
		}
	}

	// A spawn of the player, facing the clearing, with the gate that closes behind it at the first page.
	static void PlayerSpawn(Vector3 at, float yaw)
	{
		GameObject spawn = Obj("PlayerSpawn", null);
		spawn.tag = "PlayerSpawn";
		spawn.transform.position = at;
		spawn.transform.eulerAngles = new Vector3(0f, yaw, 0f);
		GameObject gate = Shown("Gate", null, typeof(BoxCollider));
		gate.transform.position = at - spawn.transform.forward * 4f;
		gate.transform.rotation = spawn.transform.rotation;
		gate.transform.localScale = new Vector3(4f, 2f, 0.2f);
		spawn.AddComponent<ForestSpawnSettings>().gate = gate;
	}

	static void Genesis()
	{
		SlenderMan slender = Level(typeof(OriginalSlenderMan));
		slender.maxz = 620f;
		Obj("PageSpawn", null, typeof(PageSpawn));
		GameObject.Find("FPS").transform.position = new Vector3(300f, Ground + 1f, 170f);
		for (int i = 0; i < 8; i++)
		{
			GameObject point = Obj("PageSpawnPoint", null);
			point.tag = "Finish";
			point.transform.position = new Vector3(300f, Ground + 1.8f, 175f + 61f * i);
		}
	}

	// What both levels share: the gameplay objects, the ground, and Slender (of that type) with his probe, far from the player.
	static SlenderMan Level(System.Type slenderType)
	{
		Gameplay.Build(typeof(ForestAudio), typeof(LoseScriptForest));
		GameObject.Find("YouLose").GetComponent<LoseScriptForest>().loadText = new Texture2D(2, 2);

		GameObject ground = Obj("Terrain", null, typeof(Terrain));
		ground.layer = GroundLayer;
		ground.transform.position = new Vector3(350f, Ground, 275f);
		BoxCollider box = ground.AddComponent<BoxCollider>();
		box.center = new Vector3(0f, -Ground, 0f);
		box.size = new Vector3(800f, 2f * Ground, 800f);

		SlenderMan ai = Slender(slenderType, 460f, Ground, 252f);
		Transform model = ai.transform.Find("Slender");
		model.localPosition = Vector3.up;
		model.localScale = new Vector3(0.5f, 2f, 0.5f);
		ai.gameplayTerrain = ground.GetComponent<Terrain>();
		ai.hiddenMask = 1 << GroundLayer;
		ai.transmat = new Material(Shader.Find("Transparent/Diffuse"));
		return ai;
	}
}
