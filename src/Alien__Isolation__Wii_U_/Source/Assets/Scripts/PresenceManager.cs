/*
 * SetPresence takes a presence index, but its body is empty, so calling it has no effect.
 */
using UnityEngine;

public static class PresenceManager
{
    public static void SetPresence(uint index)
    {
    }
};
