// Scene 15 (the flashback hub): the shared gameplay objects with FlashbackAudio, the TV and its camera, Kate's tape, the
// "Matheson Farm" note (cb_39), the teddy bear, the metal door that closes behind the player and the points where the
// player comes back after levels 7, 13 and 14. The player starts at the origin looking down +z: the tape ahead, the TV
// to the right, the note to the left, the bear behind (faced from the point of return after 7 and 14), the explore music's
// trigger 8 m ahead.
using UnityEngine;
using static Layout;

public static class HubScene
{
	public static void Register()
	{
		Engine.RegisterScene(15, Hub);
	}

	static void Hub()
	{
		Gameplay.Build(typeof(FlashbackAudio));
		BoxCollider ground = Obj("Terrain", null).AddComponent<BoxCollider>();
		ground.center = new Vector3(0f, -0.1f, 0f);
		ground.size = new Vector3(100f, 0.2f, 100f);
		Obj("TVCam", null, typeof(Camera));
		At(Item<interaction_player_tv>("TV", null).gameObject, 3f, 1.8f, 0f);
		At(Item<interaction_player_vhstape>("VHS Tape", Obj("KateItems", null)).gameObject, 0f, 1.8f, 3f);
		interaction_player_homesteadreadable note = Item<interaction_player_homesteadreadable>("cb_39", null);
		note.readingMaterial = new Texture2D(2, 2);
		At(note.gameObject, -3f, 1.8f, 0f);
		At(Item<interaction_player_bear>("teddybroken", null).gameObject, 0f, 1.8f, -3f);

		At(Shown("MetalWall_Door_Close", null), 0f, 1.8f, -8f, 90f);
		At(Shown("MetalWall_Door_Closed", null), 0f, 1.8f, -6f);
		At(Obj("KateHomesteadLevelCompletePoint", null), 0f, 1f, 1.5f, 180f);
		At(Obj("CharlieLevelCompletePoint", null), 5f, 1f, 5f, 90f);
		Obj("TweenLightElevator", null, typeof(camera_effects_tween));
		Trigger<PlayExploreMusic>("ExploreMusic", null, new Vector3(0f, 1.8f, 8f), new Vector3(20f, 4f, 1f));
	}
}
