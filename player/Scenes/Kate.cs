// Scene 7 (Kate's house): the shared gameplay objects with the level's sounds (FlashbackAudio); the house and its
// cutscene come with issue 6.
using UnityEngine;
using static Layout;

public static class KateScene
{
	public static void Register()
	{
		Engine.RegisterScene(7, Kate);
	}

	static void Kate()
	{
		Gameplay.Build(typeof(FlashbackAudio));

		// Test-only (the in-game tests): a kill trigger 5 m ahead of the spawn, a note 2 m to its right, and behind it
		// outside ground ("Terrain") where DontLeaveHouse takes Sanity away.
		GameObject ground = Obj("Terrain", null, typeof(BoxCollider), typeof(DontLeaveHouse));
		ground.transform.position = new Vector3(0f, -0.1f, -4f);
		ground.transform.localScale = new Vector3(4f, 0.2f, 5f);
		BoxCollider smoke = Obj("SmokeDetector", null, typeof(SmokeDetector)).AddComponent<BoxCollider>();
		smoke.isTrigger = true;
		smoke.size = new Vector3(4f, 4f, 1f);
		smoke.transform.position = new Vector3(0f, 1f, 5f);
		interaction_player_readable note = Item<interaction_player_readable>("cb_01", null);
		note.readingMaterial = new Texture2D(2, 2);
		note.transform.position = new Vector3(2f, 1.8f, 0f);
	}
}
