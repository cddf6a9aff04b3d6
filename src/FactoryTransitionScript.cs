/*
 * Trigger that loads the flashback level when the object named FPS enters it.
 */
using UnityEngine;

public class FactoryTransitionScript : BaseScript
{
    void OnTriggerEnter(Collider other) {
        if(other.name == "FPS")
        {
            Load(GameManager.lvl_flashback, LoadingScreen.loadScreens.DEFAULT, true, 0.01f, 0f, true, string.Empty);
        }
    }
}
