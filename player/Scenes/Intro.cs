// Scene 4 (the intro): the shared gameplay objects with IntroAudio, the opening movie, the road with the credits to Kate's
// house, its rooms (key, Kate's locked door, switch and lamps, phone, piano), the yard (page, back gate, Charlie) and the
// closing note with the second movie. The player starts at the origin looking down +z; the house spans z 40-60.
using UnityEngine;
using static Layout;

public static class IntroScene
{
	public static void Register()
	{
		Engine.RegisterScene(4, Intro);
	}

	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static BoxCollider Trigger(string name, float z, float depth, params System.Type[] types)
	{
		BoxCollider box = At(Obj(name, null, types), 0f, 1f, z).AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(20f, 4f, depth);
		return box;
	}

	static Video Movie(GameObject go, float seconds, bool loadNext)
	{
		Video video = go.AddComponent<Video>();
		video.video = new MovieTexture { duration = seconds };
		video.loadNext = loadNext;
		return video;
	}

	static void Intro()
	{
		Gameplay.Build(typeof(IntroAudio));
		GameObject.Find("Game Logic").AddComponent<DoorStates>();
		GameObject.Find("FPS/AmbientSounds").GetComponent<AmbientScript>().enabled = false;
		Movie(Obj("Video", null), 20f, false);
		Obj("Sunshine", null, typeof(Sunshine));
		BoxCollider ground = At(Obj("Terrain", null), 0f, -0.1f, 50f).AddComponent<BoxCollider>();
		ground.size = new Vector3(100f, 0.2f, 200f);

		// The road: the car, the credits along it, the stingers.
		GameObject car = At(Shown("Car", null), 3f, 1f, 0f);
		Credits credits = At(Obj("Credits", null), 0f, 1f, 30f).AddComponent<Credits>();
		credits.activationDistance = 25f;
		credits.triggerMusic = true;
		At(Obj("IntroStinger", null, typeof(IntroStinger)), 0f, 1.8f, 30f);
		At(Shown("Scrapbook", null, typeof(ScrapbookStinger)), 0f, 1.8f, 55f);

		// The house: entering it once hides the car and the fallen tree, raises the fence and sinks the trees.
		HouseInterior house = Trigger("HouseInterior", 50f, 20f, typeof(HouseInterior)).GetComponent<HouseInterior>();
		house.car = car;
		house.tree = Shown("Tree", null);
		house.fence = Shown("Fence", null);
		house.fence.SetActive(false);
		house.trees = Obj("Trees", null);
		At(Item<interaction_player_key>("Key", null).gameObject, 3f, 1.8f, 44f);

		GameObject gate = At(Shown("Back Gate", null), 0f, 1f, 70f);
		interaction_player_clickdoorkatesroom door = Item<interaction_player_clickdoorkatesroom>("Kate's Door", null);
		At(door.gameObject, -1f, 1f, 48f).GetComponent<BoxCollider>().center = new Vector3(1f, 0f, 0f);
		door.GetComponent<BoxCollider>().size = new Vector3(2f, 2f, 0.1f);
		door.rigidbody.isKinematic = true;
		door.bIsLocked = true;
		door.gate = gate.transform;

		interaction_player_intropage page = Item<interaction_player_intropage>("Intro Page", null);
		At(page.gameObject, 0f, 1.8f, 52f);
		page.gate = gate;
		GameObject charlie = At(Shown("Charlie", null), 0f, 1f, 80f);
		charlie.SetActive(false);
		CharlieSpawner spawner = Trigger("CharlieSpawner", 75f, 2f, typeof(CharlieSpawner)).GetComponent<CharlieSpawner>();
		spawner.charlie = charlie;
		spawner.page = page;

		// Beside the path: the switch and its lamps (left), the phone (left) and the piano (right) past the door.
		interaction_player_introswitch lights = Item<interaction_player_introswitch>("Switch", null);
		At(lights.gameObject, -3f, 1.8f, 44f);
		lights.lights = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			lights.lights[i] = At(Shown("Lamp " + i, null), 0f, 3f, 42f + 4f * i);
			Obj("Bulb", Obj("V-Light 1", lights.lights[i]), typeof(Light));
		}
		At(Item<interaction_player_phonebase>("Phone", null).gameObject, -3f, 1.8f, 49f);
		At(Item<interaction_player_piano>("Piano", null).gameObject, 3f, 1.8f, 49f);

		// The closing note beyond the gate: its page, then the second movie, then level 5.
		IntroTransitionScript note = Item<IntroTransitionScript>("Note", null);
		At(note.gameObject, 0f, 1.8f, 90f);
		note.readingMaterial = new Texture2D(2, 2);
		Video outro = Movie(note.gameObject, 20f, true);
		outro.holdblack = 1f;
		outro.enabled = false;
	}
}
