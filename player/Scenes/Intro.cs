// Scene 4 (the intro): the shared gameplay objects with IntroAudio, the opening movie, the road to Kate's house with the
// credits and the playground, the house (key, Kate's locked door, switch and lamps, phone, piano, page), the yard beyond
// the back gate (Charlie) and the closing note with the second movie. The player starts at the origin looking down +z:
// the house spans z 40-60; in it the key is to the right of where the player stops (z 44), the switch to the left, Kate's
// door ahead (z 48) and beyond it the page (z 52) with the phone to the left and the piano to the right (z 49).
using UnityEngine;
using static Layout;

public static class IntroScene
{
	public static void Register()
	{
		Engine.RegisterScene(4, Intro);
	}

	// A trigger volume across the way.
	static T Trigger<T>(string name, float z, float depth) where T : Component
	{
		return Layout.Trigger<T>(name, null, new Vector3(0f, 1f, z), new Vector3(20f, 4f, depth));
	}

	static Video Movie(GameObject go, bool loadNext)
	{
		Video video = go.AddComponent<Video>();
		video.video = new MovieTexture { duration = 20f };
		video.loadNext = loadNext;
		return video;
	}

	static void Intro()
	{
		Gameplay.Build(typeof(IntroAudio));
		GameObject.Find("Game Logic").AddComponent<DoorStates>();
		GameObject.Find("FPS/AmbientSounds").GetComponent<AmbientScript>().enabled = false;
		Movie(Obj("Video", null), false);
		Obj("Sunshine", null, typeof(Sunshine));
		BoxCollider ground = At(Obj("Terrain", null), 0f, -0.1f, 50f).AddComponent<BoxCollider>();
		ground.size = new Vector3(100f, 0.2f, 200f);

		// The road: the car, the credits, the swing set and the slide; a stinger beside the house (35 m reach).
		GameObject car = At(Shown("Car", null), 3f, 1f, 0f);
		Credits credits = At(Obj("Credits", null), 0f, 1.8f, 30f).AddComponent<Credits>();
		credits.activationDistance = 25f;
		credits.triggerMusic = true;
		At(Obj("IntroStinger", null, typeof(IntroStinger)), -10f, 1.8f, 40f);
		Trigger<POI_swingset>("POI_swingset", 15f, 1f);
		Trigger<POI_slide>("POI_slide", 25f, 1f);

		// The house: entering it once hides the car and the fallen tree, raises the fence and sinks the trees.
		HouseInterior house = Trigger<HouseInterior>("HouseInterior", 50f, 20f);
		house.car = car;
		house.tree = Shown("Tree", null);
		house.fence = Shown("Fence", null);
		house.fence.SetActive(false);
		house.trees = Obj("Trees", null);
		At(Item<interaction_player_key>("Key", null).gameObject, 3f, 1.8f, 44f);
		At(Shown("Scrapbook", null, typeof(ScrapbookStinger)), 0f, 1.8f, 55f);

		GameObject gate = At(Shown("Back Gate", null), 0f, 1f, 70f);
		interaction_player_clickdoorkatesroom door = Item<interaction_player_clickdoorkatesroom>("Kate's Door", null);
		At(door.gameObject, -1f, 1f, 48f).GetComponent<BoxCollider>().center = new Vector3(1f, 0f, 0f);
		door.GetComponent<BoxCollider>().size = new Vector3(2f, 2f, 0.1f);
		door.rigidbody.isKinematic = true;
		door.bIsLocked = true;
		door.gate = gate.transform;

		interaction_player_introswitch lights = At(Item<interaction_player_introswitch>("Switch", null).gameObject, -3f, 1.8f, 44f)
			.GetComponent<interaction_player_introswitch>();
		lights.lights = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			lights.lights[i] = At(Shown("Lamp " + i, null), 0f, 3f, 42f + 4f * i);
			Obj("Bulb", Obj("V-Light 1", lights.lights[i]), typeof(Light));
		}
		At(Item<interaction_player_phonebase>("Phone", null).gameObject, -3f, 1.8f, 49f);
		At(Item<interaction_player_piano>("Piano", null).gameObject, 3f, 1.8f, 49f);
		interaction_player_intropage page = At(Item<interaction_player_intropage>("Intro Page", null).gameObject, 0f, 1.8f, 52f)
			.GetComponent<interaction_player_intropage>();
		page.gate = gate;

		// The yard beyond the gate: crossing the spawner's line lets Charlie out (at his spawn, ahead); then the note.
		GameObject charlie = At(Shown("Charlie", null, typeof(BoxCollider), typeof(IntroCharlie)), 0f, 1f, 82f);
		charlie.collider.isTrigger = true;
		charlie.GetComponent<IntroCharlie>().ScaryImages = new Texture[] { new Texture2D(2, 2) };
		charlie.SetActive(false);
		At(Obj("Spawn", Obj("Charlie Spawns", null)), 0f, 1f, 82f);
		CharlieSpawner spawner = Trigger<CharlieSpawner>("CharlieSpawner", 75f, 1f);
		spawner.charlie = charlie;
		spawner.page = page;
		Trigger<POI_charlie>("POI_charlie", 77f, 1f);

		// The closing note: its page, then the second movie, then level 5.
		IntroTransitionScript note = At(Item<IntroTransitionScript>("Intro Note", null).gameObject, 0f, 1.8f, 90f).GetComponent<IntroTransitionScript>();
		note.readingMaterial = new Texture2D(2, 2);
		Video outro = Movie(note.gameObject, true);
		outro.holdblack = 1f;
		outro.enabled = false;
	}
}
