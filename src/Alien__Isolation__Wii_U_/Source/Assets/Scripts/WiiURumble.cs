/*
 * Holds a private flag that only the private Init method sets to true.
 */
using UnityEngine;

public static class WiiURumble
{
    static bool initialized;
    static void Init()
    {
        initialized = true;
    }
}
