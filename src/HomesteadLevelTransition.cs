using UnityEngine;

public class HomesteadLevelTransition : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player)
		{
			FlashbackManager.homesteadLevelCompleted = true;

			if(FlashbackManager.kateLevelCompleted)
				Game.Load(8,LoadingScreen.loadScreens.MOUNTAINS,true,0.01f,0,true);
			else
				Game.Load(15,LoadingScreen.loadScreens.MOUNTAINS,true,0.01f,0,true);
		}
	}
}
