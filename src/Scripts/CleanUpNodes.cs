using UnityEngine;

public class CleanUpNodes : MonoBehaviour
{
    GameObject pathingNetwork;

    void Start()
    {
        MeshRenderer[] arrayOfMeshRenderer = transform.GetComponentsInChildren<MeshRenderer>() as MeshRenderer[];

        foreach (MeshRenderer rend in arrayOfMeshRenderer)
        {
            rend.enabled = false;
        }
    }
}
