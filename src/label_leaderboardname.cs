/*
 * Shows an upper-cased title for the active leaderboard. It joins Leaderboard's static key and
 * difficulty suffix and maps the result through a fixed table, and keys missing from the table are
 * shown as given.
 */
using UnityEngine;

public class label_leaderboardname : MonoBehaviour
{
    /// <summary>
    /// Most base keys have a plain Normal entry plus Easy and Hard suffixed entries, so an empty
    /// difficulty suffix selects the Normal title.
    /// </summary>
    private string GetLeaderboardName(string leaderboard)
    {
        switch (leaderboard)
        {
            case "IntroTime":
                return "Prologue Time (Normal)";
                
            case "IntroTimeEasy":
                return "Prologue Time (Easy)";
                
            case "IntroTimeHard":
                return "Prologue Time (Hardcore)";
                
            case "ForestTime":
                return "The Eight Pages (Normal)";
                
            case "ForestTimeEasy":
                return "The Eight Pages (Easy)";
                
            case "ForestTimeHard":
                return "The Eight Pages (Hardcore)";
                
            case "FactoryTime":
                return "Into the Abyss (Normal)";
                
            case "FactoryTimeEasy":
                return "Into the Abyss (Easy)";
                
            case "FactoryTimeHard":
                return "Into the Abyss (Hardcore)";
                
            case "FlashbackTime":
                return "Escape (Normal)";
                
            case "FlashbackTimeEasy":
                return "Escape (Easy)";
                
            case "FlashbackTimeHard":
                return "Escape (Hardcore)";
                
            case "HomesteadTime":
                return "Homestead (Normal)";
                
            case "HomesteadEasy":
                return "Homestead (Easy)";
                
            case "HomesteadHard":
                return "Homestead (Hardcore)";
                
            case "MountainsTime":
                return "The Arrival (Normal)";
                
            case "MountainsTimeEasy":
                return "The Arrival (Easy)";
                
            case "MountainsTimeHard":
                return "The Arrival (Hardcore)";
                
            case "GenesisTime":
                return "Genesis (Normal)";
                
            case "GenesisTimeEasy":
                return "Genesis (Easy)";
                
            case "GenesisTimeHard":
                return "Genesis (Hardcore)";
                
            case "GameCompletedTime":
                return "Completed Game (Normal)";
                
            case "GameCompletedTimeEasy":
                return "Completed Game (Easy)";
                
            case "GameCompletedTimeHard":
                return "Completed Game (Hardcore)";

            case "FailedPause":
                return "Failed Pauses (Normal)";

            case "FailedPauseEasy":
                return "Failed Pauses (Easy)";

            case "FailedPauseHard":
                return "Failed Pauses (Hardcore)";
                
               
            // Unknown keys fall back to the key itself, so a new leaderboard still shows some text
            // instead of an empty label.
            default:
            	return leaderboard;
        }
    }
    
    /// <summary>
    /// Runs on every enable, so reopening the view refreshes the title from the current statics;
    /// for example, ForestTime plus Easy becomes THE EIGHT PAGES (EASY).
    /// </summary>
    private void OnEnable()
    {
        // Needs a TextMesh on the same object; upper-casing happens after the lookup, so the table
        // keeps its mixed case.
        GetComponent<TextMesh>().text = GetLeaderboardName(Leaderboard.currentLeaderboard + Leaderboard.difficulty).ToUpper();
        
    }

}
