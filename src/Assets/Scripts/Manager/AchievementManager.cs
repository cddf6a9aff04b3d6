using UnityEngine;

public static class AchievementManager {

	//The Wii U has no achievement service, so unlocks are kept in the save data and reported once.
	public static void SetAchievement(string id, bool unlocked)
	{
		if(!unlocked || SaveManager.GetInt(id) == 1)
			return;

		SaveManager.SetInt(id, 1);
		Debug.Log("Achievement unlocked: " + id);
	}
}
