/*
 * Component that only holds a public float, closedDegrees, set per object in the Inspector.
 */
using UnityEngine;

public class ClosingDoor : MonoBehaviour
{
    public float closedDegrees;
}
