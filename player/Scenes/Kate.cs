// Scene 7 (Kate's house): the shared gameplay objects with FlashbackAudio, then the storm cutscene (Kate_Sequence, whose
// "idle" clip sends GrabCam, the girl's camera and its path, the light), the house, Slender and the yard. After the cutscene
// the player stands at the "Transition" spot at the origin looking down +z, the exterior doors and the windows 3 m around
// (bearings 30, 90, ... 330: door, window, door, window, door, the special window), the radio, the piano and the phone
// 1.8 m around (60, 120, 240); the way ahead leads to Kate's room, the way behind to the yard ("Terrain", from z -4).
using UnityEngine;
using static Layout;

public static class KateScene
{
	public static void Register()
	{
		Engine.RegisterScene(7, Kate);
		Engine.RegisterAnimationEvent("idle", 1f, "GrabCam");
	}

	static void Ground(string name, float z, float depth)
	{
		At(Obj(name, null), 0f, -0.1f, z).AddComponent<BoxCollider>().size = new Vector3(40f, 0.2f, depth);
	}

	// An item at that bearing (degrees from +z) and distance from the origin.
	static T Around<T>(string name, float yaw, float distance) where T : Component
	{
		T item = Item<T>(name, null);
		At(item.gameObject, distance * Mathf.Sin(yaw * Mathf.Deg2Rad), 1f, distance * Mathf.Cos(yaw * Mathf.Deg2Rad));
		if (item.rigidbody != null)
			item.rigidbody.isKinematic = true;
		return item;
	}

	static interaction_player_clickwindowflashback Window(string name, float yaw)
	{
		interaction_player_clickwindowflashback window = Around<interaction_player_clickwindowflashback>(name, yaw, 3f);
		window.GetComponent<BoxCollider>().size = new Vector3(1f, 3f, 1f);
		return window;
	}

	static void Kate()
	{
		Gameplay.Build(typeof(FlashbackAudio));
		GameObject logic = GameObject.Find("Game Logic");
		logic.AddComponent<KateSetup>();
		logic.AddComponent<DoorStates>();
		logic.AddComponent<WindowStates>().windowOpenChance = 1f;
		logic.AddComponent<DontLeaveHouse>().enabled = false;
		MessWithPlayer mess = logic.AddComponent<MessWithPlayer>();
		GameObject.Find("FPS/Main Camera").GetComponent<PlayerScript>().necessaryprogress = 6;
		Obj("RainFallSystem", GameObject.Find("FPS"));
		Shown("GUI_Rec", GameObject.Find("GUICam"));
		Obj("Skybox", null);
		Ground("Floor", 3f, 14f);
		Ground("Terrain", -24f, 40f);

		// The cutscene: the girl's camera looks at Kate, then (her "idle" clip's GrabCam) runs along its path to the player.
		Obj("GirlLight", null, typeof(Light), typeof(light_effects_flicker)).GetComponent<light_effects_flicker>().enabled = false;
		At(Obj("Kate_Sequence", null, typeof(Animation), typeof(CineAnimationEvents)), 0f, 0f, 8f).animation["idle"].wrapMode = WrapMode.Once;
		At(Obj("GirlCam", null, typeof(Camera)), 0f, 1.6f, 5f);
		iTweenPath path = Obj("GirlCamPath", null).AddComponent<iTweenPath>();
		path.pathName = "GirlCamPath";
		path.nodes.Add(new Vector3(0f, 1.6f, 5f));
		path.nodes.Add(new Vector3(0f, 1.3f, 0f));
		Obj("Light Settings", At(Obj("Transition", null), 0f, 1f, 0f), typeof(camera_effects_tween));

		mess.doors = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			interaction_player_clickdoorflashback door = Around<interaction_player_clickdoorflashback>("Door " + i, 30f + 120f * i, 3f);
			door.bExteriorDoor = true;
			door.bIsBarricaded = true;
			mess.doors[i] = door.gameObject;
		}
		Window("Window 0", 90f);
		Window("Window 1", 210f);
		interaction_player_clickwindowflashback special = Window("Window 2", 330f);
		special.bSpecial = true;
		mess.radio = Around<interaction_player_radio>("Radio", 60f, 1.8f).gameObject;
		mess.piano = Around<interaction_player_piano>("Piano", 120f, 1.8f).gameObject;
		Around<interaction_player_phone>("Phone", 240f, 1.8f);
		mess.chimes = new GameObject[] { At(Obj("Wind Chimes", null), 0f, 2f, -5f) };

		// Kate's room, ahead: the trigger at its door lets Slender in at the node outside.
		FlashbackTransitionScript transition = Trigger<FlashbackTransitionScript>("Kate's Room", null, new Vector3(0f, 1f, 5.5f), new Vector3(2f, 4f, 1f));
		transition.window = special.gameObject;
		transition.node = At(Obj("Node", null), 0f, 0f, 12f);

		Slender(typeof(SlenderMan), 0f, 0f, 30f);
	}
}
