/*
 * Counts player contacts with tentacle pieces in the shared view.entangled, each piece counting at
 * most once; more than three at once sets the player caught and grants an achievement.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;

public class TentacleGotcha : MonoBehaviour {

	private bool entangled;

	private void OnCollisionEnter(Collision other)
	{
		if (other.gameObject == Game.player)
		{
			if (!entangled)
			{
				entangled = true;
				Game.view.entangled++;
			}

			if (Game.view.entangled > 3)
			{
				AchievementManager.SetAchievement("TANGLED_ACHIEVEMENT_1", true);
				Game.view.caught = true;
			}
		}
	}

	private void OnCollisionExit(Collision other)
	{
		if (other.gameObject == Game.player && entangled)
		{
			entangled = false;
			Game.view.entangled--;
		}
	}
}
