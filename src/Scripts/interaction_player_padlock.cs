/*
 * Gate padlock. With Key in the inventory, a click uses up the key, moves the lock to the origin
 * and sets the HOMESTEADCLUES objective. It also swings both gates open over time seconds. Without
 * the key, it plays the lock sound and shows a locked message; it sets FINDKEYFORGATE unless the
 * current objective is FINDGASCANISTER.
 */
using UnityEngine;

public class interaction_player_padlock : interaction_player_object 
{
    public GameObject rightGateToOpen, leftGateToOpen;
    public iTween.EaseType easetype;
    public float time = 6;

    private void OnEnable()
    {
        cHighlightColor = cObjectiveColor;
        _ObjectClicked = new ObjectClickedEvent(OnObjectClicked);
    }

    private void OnObjectClicked(bool pbClicked)
    {
        if (pbClicked && inventory_player_manager.HasItem("Key"))
        {
            inventory_player_manager.RemoveItem("Key");
            audioEngine.padlock.Play(0.6f);
            transform.position = Vector3.zero;

            ObjectiveManager.SetObjective(ObjectiveManager.objectives.HOMESTEADCLUES, false);

            // Targets are relative to each gate's current yaw: a right gate at 10 degrees ends at
            // 100, while a left gate at 10 ends at -80, so the gates open in opposite directions.
            iTween.RotateTo(rightGateToOpen, iTween.Hash("y", rightGateToOpen.transform.rotation.eulerAngles.y + 90, "time", time, "easetype", easetype));
            iTween.RotateTo(leftGateToOpen, iTween.Hash("y", leftGateToOpen.transform.rotation.eulerAngles.y - 90, "time", time, "easetype", easetype));

            audioEngine.churchStinger.Play();
        }
        else if (pbClicked)
        {
            audioEngine.padlock.Play();
            gamegui.InitializeGUI("gatelocked", 3, GUIManager.displayanimations.FADEINOUT);

            if (ObjectiveManager.objective != ObjectiveManager.objectives.FINDGASCANISTER)
                ObjectiveManager.SetObjective(ObjectiveManager.objectives.FINDKEYFORGATE, false);
        }
    }
}
