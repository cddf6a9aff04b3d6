/*
 * Per-path flags that MazeScript reads to decide which chokes to remove.
 */
using UnityEngine;

public class MazeChoke : MonoBehaviour
{
    public bool[] DisabledForPath;
    public bool dynamic;
}
