/*
 * Shows the saved FailedPause count for the current difficulty.
 */
using UnityEngine;

public class statsmenu_failedpause : statsmenu_base
{
    public override void OnEnable()
    {
        val.text = SaveManager.GetInt("FailedPause" + Leaderboard.difficulty).ToString();
    }
}
