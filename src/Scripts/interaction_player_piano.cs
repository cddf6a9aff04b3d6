/*
 * Piano that plays a note on each click, then blocks clicks for two seconds. The first two clicks
 * play the normal note. After that, each click has a 50% chance of a rare note, and the first rare
 * note shows a message and sets an achievement two seconds later.
 */
using UnityEngine;
using System.Collections;

public class interaction_player_piano : interaction_player_object 
{
    private int counter;
    private bool triggered;

    private void OnEnable()
    {
        cHighlightColor = cInteractableColor;
    }

    public override void PlayerClicked()
    {
        if (bHighlightable)
        {
            StartCoroutine(Cooldown());

            if (counter < 2)
            {
                audioEngine.piano.Play();
                counter++;
            }
            else if (Random.value > 0.5f)
            {
                audioEngine.pianoRare.Play();
                if (!triggered)
                {
                    triggered = true;
                    Invoke("POI_piano", 2);
                }
            }
            else
                audioEngine.piano.Play();
        }
    }

    private IEnumerator Cooldown()
    {
        // Clearing the flag makes PlayerClicked ignore clicks and isHighlightable report false
        // until the wait ends.
        bHighlightable = false;
        yield return new WaitForSeconds(2);
        bHighlightable = true;
    }

    private void POI_piano() 
    {
        AchievementManager.SetAchievement("PIANO_ACHIEVEMENT_1", true);
        gamegui.InitializeGUI("POI_piano", 3, GUIManager.displayanimations.FADEINOUT);
    }
}
