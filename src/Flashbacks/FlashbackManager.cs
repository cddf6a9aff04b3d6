using UnityEngine;

public static class FlashbackManager
{
    public static bool charlieLevelCompleted = false;
    public static bool kateLevelCompleted = false;
    public static bool homesteadLevelCompleted = false;
    
    public static void Clear()
    {
        if(Application.loadedLevel != 14 && Application.loadedLevel != 7
		    && Application.loadedLevel != 15 && Application.loadedLevel != 13)
        {
            homesteadLevelCompleted = false;
            kateLevelCompleted = false;
        }
    }
}
