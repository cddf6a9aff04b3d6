// Scenes 10 (the haunted menu) and 11 (the haunted house). 10: "Intro" (camera, menu manager, IntroScript), the glitching GUICam,
// GUITextCam, the music (CreepyMenu with CreepypastaAudio, not in game), the six crpmenu_* items and the stage page's poster.
// 11: the shared gameplay objects with CreepypastaAudio and CreepyLose, then the house. The player starts at the origin facing
// +z with the front door (CreepyLockInHouse's, in its trigger) just behind: a doorway (CreepyTeleport) 2-3 m ahead, its spawn
// at the start; the room (CreepyLockInRoom) at z -30 facing its door 3 m ahead, Slender's spawn in view beside it; the
// death zone at x 20 and the death camera above; CreepyDontLeaveMe's volume (x -15..25) holds them all and sends a player
// who leaves it back to the start, facing the front door.
using UnityEngine;
using static Layout;

public static class HauntedScenes
{
	public static void Register()
	{
		Engine.RegisterScene(10, Menu);
		Engine.RegisterScene(11, House);
	}

	static void Menu()
	{
		GameObject intro = Obj("Intro", null, typeof(Camera), typeof(AudioSource), typeof(menu_manager), typeof(IntroScript),
			typeof(GamePadMouseSwitcher));
		intro.GetComponent<menu_manager>().flashlight = intro.audio;
		Obj("GUICam", null, typeof(Camera), typeof(Glitch));
		TextCam(typeof(Camera), typeof(GUIManager));
		Obj("Music", null, typeof(AudioSource), typeof(CreepyMenu), typeof(CreepypastaAudio)).GetComponent<CreepypastaAudio>().inGame = false;

		GameObject main = Obj("Main Menu", null);
		Pad(main, new menu_base[] { Item<crpmenu_start>("Start", main), Item<crpmenu_stage>("Stage", main), Item<crpmenu_options>("Options", main),
			Item<crpmenu_extras>("Extras", main), Item<crpmenu_credits>("Credits", main), Item<crpmenu_exit>("Exit", main) });
		GameObject stage = Obj("Stage Menu", null);
		crp_stagemenu_base poster = Item<crp_stagemenu_base>("Poster", stage);
		poster.missingboyposter = new Texture2D(2, 2);
		Pad(stage, new menu_base[] { poster });
	}

	static interaction_player_clickdoor Door(string name, float z)
	{
		interaction_player_clickdoor door = Item<interaction_player_clickdoor>(name, null);
		At(door.gameObject, 0f, 1.5f, z).rigidbody.isKinematic = true;
		return door;
	}

	static void House()
	{
		Gameplay.Build(typeof(CreepypastaAudio), typeof(CreepyLose));
		Slender(typeof(CreepySlender), -10f, 0f, -20f);
		Obj("CreepyPasta", null, typeof(CreepyPasta)).GetComponent<CreepyPasta>().alternateskybox = new Material(Shader.Find("RenderFX/Skybox"));

		Trigger<CreepyLockInHouse>("LockInHouse", null, Vector3.up, new Vector3(3f, 3f, 1.5f)).doors = new[] { Door("Front Door", -1f) };
		GameObject doorways = Obj("Teleports", null);
		At(Obj("Spawn", Trigger<CreepyTeleport>("Doorway", doorways, new Vector3(0f, 1f, 2.5f), new Vector3(4f, 3f, 1f)).gameObject), 0f, 1f, 0f, -90f);
		GameObject room = At(Obj("Room", Obj("TeleportRooms", null), typeof(CreepyLockInRoom)), 0f, 1f, -30f);
		At(Obj("Slender Spawn", room), 1.5f, 0f, -25f);
		room.GetComponent<CreepyLockInRoom>().doors = new[] { Door("Room Door", -27f) };

		Obj("Fire Emitter Medium", null, typeof(FirePoints));
		At(Obj("DeathZone", null), 20f, 1f, 0f);
		At(Obj("DeathCam", null), 0f, 10f, -10f).transform.eulerAngles = new Vector3(60f, 0f, 0f);
		At(Obj("Teleport", null), 0f, 1f, 0f, 180f);
		Trigger<CreepyDontLeaveMe>("House", null, new Vector3(5f, 1f, -12f), new Vector3(40f, 6f, 50f));
	}
}
