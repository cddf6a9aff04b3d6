/*
 * Each physics step lowers sanity by one while the controller stands on a surface whose name
 * contains "Terrain", playing a one-time warning, and raises it by one otherwise.
 */
using UnityEngine;

public class DontLeaveHouse : BaseScript
{
    void FixedUpdate() {
        if(controller.surface != null) {
            if(controller.surface.name.IndexOf("Terrain") != -1) {
                if(!ObjectiveManager.playedOutsideWarn) {
                    audioEngine.flashbackdontgooutside.Play(1, null);
                    ObjectiveManager.playedOutsideWarn = true;
                }
                view.Sanity--;
            } else {
                view.Sanity++;
            }
        }  else {
            view.Sanity++;
        }
    }
}
