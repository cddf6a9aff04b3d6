/*
 * Hides the MeshRenderers on this object and its active children once, at startup.
 */
using UnityEngine;

public class CleanUpNodes : MonoBehaviour
{
    GameObject pathingNetwork;

    void Start()
    {
        foreach (MeshRenderer rend in transform.GetComponentsInChildren<MeshRenderer>())
        {
            rend.enabled = false;
        }
    }
}
