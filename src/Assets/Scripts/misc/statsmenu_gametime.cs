/*
 * Totals the six saved stage times for the current difficulty and shows them as one duration.
 */
using UnityEngine;

public class statsmenu_gametime : statsmenu_base {

    /// <summary>
    /// Hides rather than overrides the base method, so only calls from this class, like OnEnable
    /// below, reach it; a total of zero also relabels the row.
    /// </summary>
    void GetTime(int seconds)
    {
        base.GetTime(seconds);
        if (seconds <= 0)
        {
            label.text = "GAME COMPLETED";
        }
    }

    public override void OnEnable()
    {
        int seconds = 0;
        // Without a completed game the total stays 0, so the value shows ???.
        if (BaseScript.IntToBool(SaveManager.GetInt("CompletedGame")))
        {
            seconds += SaveManager.GetInt("IntroTime" + Leaderboard.difficulty);
            seconds += SaveManager.GetInt("ForestTime" + Leaderboard.difficulty);
            seconds += SaveManager.GetInt("FactoryTime" + Leaderboard.difficulty);
            seconds += SaveManager.GetInt("FlashbackTime" + Leaderboard.difficulty);
            seconds += SaveManager.GetInt("MountainsTime" + Leaderboard.difficulty);
            seconds += SaveManager.GetInt("HomesteadTime" + Leaderboard.difficulty);
        }

        GetTime(seconds);
    }
}
