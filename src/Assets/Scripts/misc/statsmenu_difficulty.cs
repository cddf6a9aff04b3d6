/*
 * Shows the saved completed difficulty by name, or UNFINISHED when the game was never completed.
 */
using UnityEngine;

public class statsmenu_difficulty : statsmenu_base
{
    public override void OnEnable()
    {
        if (SaveManager.GetInt("CompletedGame") == 0)
        {
            val.text = "UNFINISHED";
            return;
        }

        // Any value other than 0, 1 or 2 leaves the text unchanged.
        switch (SaveManager.GetInt("DifficultyCompleted"))
        {
            case 0:
                val.text = "EASY";
                break;
            case 1:
                val.text = "NORMAL";
                break;
            case 2:
                val.text = "HARDCORE";
                break;
        }
    }
}
