/*
 * When the object named FPS enters, shows the escape message, then three seconds later sets an
 * achievement and ends the game.
 */
using UnityEngine;

public class SmokeDetector : MonoBehaviour {
	//This object is placed in tent missions.
	void OnTriggerEnter(Collider other){
		if(other.name == "FPS"){
			Game.gamegui.InitializeGUI("escape", 4, GUIManager.displayanimations.FADEINOUT);
			Invoke("Death",3);
		}
	}
	void Death(){
		AchievementManager.SetAchievement("ESCAPED_ACHIEVEMENT_1", true);
		Game.endgame.PlayerLost(true, 9999);
	}
}
