/*
 * Phone that, in the Kate level, plays a jarring ring once, with a 50% chance on each click until
 * it has rung. Every other click shows the dead phone message.
 */
using UnityEngine;

public class interaction_player_phone : interaction_player_object 
{
    private bool jarring;

    private void OnEnable()
    {
        cHighlightColor = cObjectiveColor;
        _ObjectClicked = new ObjectClickedEvent(OnObjectClicked);
    }

    private void OnObjectClicked(bool pbClicked)
    {
        if (pbClicked)
        {
            if (Application.loadedLevel == GameManager.lvl_kate && Random.value > 0.5f && !jarring)
            {
                audioEngine.jarringphone.Play(1f, gameObject);
                jarring = true;
            }
            else
                gamegui.InitializeGUI("deadphone", 3, GUIManager.displayanimations.FADEINOUT);
        }
    }
}
