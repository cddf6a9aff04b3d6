/*
 * Radio that toggles a jukebox track on each click and plays a hit sound every time. From the
 * seventh click on, each click sets an achievement.
 */
using UnityEngine;

public class interaction_player_radio : interaction_player_object 
{
    public bool on;
    private int i;

    private void OnEnable()
    {
        cHighlightColor = cObjectiveColor;
        _ObjectClicked = new ObjectClickedEvent(OnObjectClicked);
    }

    public void OnObjectClicked(bool pbClicked)
    {
        if (pbClicked)
        {
            i++;
            if (!on) audioEngine.jarringjukebox.Play(1f, gameObject);
            else audioEngine.jarringjukebox.Stop();

            audioEngine.jarringjukeboxhit.Play();

            on = !on;

            if (i > 6) AchievementManager.SetAchievement("RADIO_ACHIEVEMENT_1", true);
        }
    }
}
