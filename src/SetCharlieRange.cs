using UnityEngine;

/// <summary>
/// Lowers the follow range and turns off invincibility when the canister or key is collected. The
/// key gives roughly half the canister's ranges.
/// </summary>
public class SetCharlieRange : MonoBehaviour {

	public float followRangeMin = 30;
	public float followRangeMax = 60;

	void Start()
	{
		foreach(interaction_player_object clickobject in( FindObjectsOfType( typeof( interaction_player_object ) ) as interaction_player_object[]) )
		{
			// The exact-type check means subclasses of these two types are not subscribed.
			if(clickobject.GetType() == typeof(interaction_player_canister))
			{
				clickobject._ObjectClicked += new interaction_player_object.ObjectClickedEvent(ChangeDifficulty);
			}
			else if(clickobject.GetType() == typeof(interaction_player_key))
			{
				clickobject._ObjectClicked += new interaction_player_object.ObjectClickedEvent(ChangeDifficultyHarder);
			}
		}
	}

	void ChangeDifficulty(bool clicked)
	{
		// Only a true click changes the settings.
		if(clicked)
		{
			Game.view.invincible = false;
			Game.view.minrange = followRangeMin;
			Game.view.maxrange = followRangeMax;
		}
	}

	void ChangeDifficultyHarder(bool clicked)
	{
		if(clicked)
		{
			Game.view.invincible = false;
			// With the defaults, the ranges become (30 + 0.1) / 2 = 15.05 and (60 + 0.1) / 2 =
			// 30.05.
			Game.view.minrange = (followRangeMin + 0.1f)/2f;
			Game.view.maxrange = (followRangeMax + 0.1f)/2f;
		}
	}
}
