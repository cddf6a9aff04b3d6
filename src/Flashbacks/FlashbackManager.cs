/*
 * Static completion flags for the flashback levels. Clear resets the homestead and kate flags
 * whenever the loaded level is not the homestead, kate, flashback or charlie level; it never
 * touches charlie's flag.
 */
using UnityEngine;

public static class FlashbackManager
{
    public static bool charlieLevelCompleted = false;
    public static bool kateLevelCompleted = false;
    public static bool homesteadLevelCompleted = false;
    
    public static void Clear()
    {
        if(Application.loadedLevel != GameManager.lvl_homestead && Application.loadedLevel != GameManager.lvl_kate
		    && Application.loadedLevel != GameManager.lvl_flashback && Application.loadedLevel != GameManager.lvl_charlie)
        {
            homesteadLevelCompleted = false;
            kateLevelCompleted = false;
        }
    }
}
