// Scene 13 (Charlie): the shared gameplay objects with CharlieAudio, then the level's own along the way the player faces at
// the start (yaw -36): the trinkets, the parents' triggers, and 8 m ahead the tentacle trigger; the tentacles (inactive until
// it fires, with the scream controller) wait 9 m around that spot and close in on the player.
using UnityEngine;
using static Layout;

public static class CharlieScene
{
	static readonly Vector3 Ahead = Quaternion.Euler(0f, -36f, 0f) * Vector3.forward;

	public static void Register()
	{
		Engine.RegisterScene(13, Charlie);
	}

	// A trigger volume d metres ahead of the spawn.
	static T Trigger<T>(string name, float d) where T : Component
	{
		return Layout.Trigger<T>(name, null, Ahead * d + Vector3.up, new Vector3(1.5f, 4f, 1.5f));
	}

	static interaction_player_trinket Trinket(string name, Vector3 position)
	{
		interaction_player_trinket trinket = Item<interaction_player_trinket>(name, null);
		Obj("Twinkle Light", trinket.gameObject, typeof(Light));
		Obj("Twinkle Particles", trinket.gameObject, typeof(ParticleEmitter));
		trinket.transform.position = position;
		return trinket;
	}

	static void Charlie()
	{
		Gameplay.Build(typeof(CharlieAudio));

		interaction_player_trinket second = Trinket("Trinket 2", new Vector3(4f, 0.5f, 6f));
		interaction_player_trinket first = Trinket("Trinket 1", new Vector3(3f, 0.5f, 2f));
		first.first = true;
		first.nextTrinket = second.gameObject;
		TrinketVolume volume = Trigger<TrinketVolume>("TrinketVolume", 1.5f);
		volume.FirstTrinket = first;
		volume.SecondTrinket = second;
		At(Obj("Ding Toy", null, typeof(DingSound)), 3f, 0.5f, 4f);
		At(Obj("CharlieParentsCall1", null), -10f, 1f, 20f);
		At(Obj("CharlieParentsCall2", null), -20f, 1f, 30f);
		At(Obj("CharliesParentsTalking", null), -15f, 1f, 25f);
		Trigger<ParentsStartCalling>("ParentsStartCalling", 3f);
		Trigger<MomYell>("MomYell", 4.5f);
		Trigger<StartHectic>("StartHectic", 6f);

		Obj("TentacleMonsterLeft", null).transform.position = Ahead * 8f + new Vector3(-3f, 0f, 3f);
		Obj("TentacleMonsterRight", null).transform.position = Ahead * 8f + new Vector3(3f, 0f, 3f);
		InitializeTentacles init = Trigger<InitializeTentacles>("TentacleTrigger", 8f);
		init.Tentacles = Obj("Tentacles", null);
		init.delaymin = 1f;
		init.delaymax = 2f;
		Obj("Screams", init.Tentacles, typeof(CharlieScreamController));
		for (int i = 0; i < 4; i++)
		{
			Vector3 around = Quaternion.Euler(0f, 90f * i, 0f) * Vector3.forward * 9f;
			GameObject tentacle = Obj("T" + (i + 1), init.Tentacles, typeof(BoxCollider), typeof(Rigidbody), typeof(comehither), typeof(TentacleGotchaCharlie));
			tentacle.rigidbody.useGravity = false;
			tentacle.GetComponent<comehither>().speed = 1f;
			oscillator sway = Obj("Tentacle", tentacle, typeof(AudioSource), typeof(oscillator)).GetComponent<oscillator>();
			sway.amplitude = 0.015f;
			sway.invert = i % 2 == 1;
			tentacle.transform.position = Ahead * 8f + around + Vector3.up;
		}
		init.Tentacles.SetActive(false);
	}
}
