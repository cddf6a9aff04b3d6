/*
 * Marks this level complete and loads the next one behind the mountains loading screen. That is
 * the mountains level if the other flashback level is already done, otherwise the flashback level.
 */
using UnityEngine;

public class HomesteadLevelTransition : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player)
		{
			FlashbackManager.homesteadLevelCompleted = true;

			// Every entry by the player calls Load; there is no one-shot guard.
			if(FlashbackManager.kateLevelCompleted)
				Game.Load(GameManager.lvl_mountains,LoadingScreen.loadScreens.MOUNTAINS,true,0.01f,0,true);
			else
				Game.Load(GameManager.lvl_flashback,LoadingScreen.loadScreens.MOUNTAINS,true,0.01f,0,true);
		}
	}
}
