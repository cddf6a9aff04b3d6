using UnityEngine;

public static class WiiUSaveManager
{
    /// <summary>
    /// Returns false if the free-space query fails, there is not enough space, or the flush fails.
    /// Otherwise returns true.
    /// </summary>
    public static bool Save()
    {
        // The using block disposes the command on every return path.
        using (WiiUSAVECommand cmd = WiiUSave.SaveCommand(WiiUSave.accountNo))
        {
            // You can check free space 
            long size = 0;
            WiiUSave.FSStatus status = cmd.GetFreeSpaceSize(ref size, WiiUSave.FSRetFlag.SystemDefaultFlag);

            //Get file size
            int playerPrefsSize = Mathf.Min(1024 * 1024, WiiUPlayerPrefsHelper.rawData.Length);

            //Capacity check.
            if (status == WiiUSave.FSStatus.OK)
            {
                //Not enough space             
                if (size < playerPrefsSize)
                {
                    return false;
                }
                else // There is enough space for save data.
                {
                    // Prefs are written before FlushQuota, so the flush includes them.
                    PlayerPrefs.Save();

                    status = cmd.FlushQuota(WiiUSave.FSRetFlag.SystemDefaultFlag);
                    //Save done

                    if (status != WiiUSave.FSStatus.OK)
                    {
                        //Failed to save data
                        return false;
                    }
                }
            }
            else
            {
                //Failed to get free space
                return false;
            }
        }
        return true;
    }
}
