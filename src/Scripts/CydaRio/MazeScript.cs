/*
 * Picks one random maze path at Start. For each child choke, it destroys the choke if its flags
 * disable it for that path; otherwise it hides the choke's Fire Medium and Fire Small children.
 */
using UnityEngine;

public class MazeScript : MonoBehaviour
{
    private int path = -1;

    void Start()
    {
        foreach (Transform child in transform)
        {
            MazeChoke choke = child.GetComponent<MazeChoke>();

            // The path count comes from the first child's array, so every child needs at least
            // that many flags.
            if (path == -1)
                path = Random.Range(0, choke.DisabledForPath.Length);

            if (choke.DisabledForPath[path])
            {
                Destroy(choke.gameObject);
                continue;
            }
            else
                RemoveFires(child);
        }
    }

    void RemoveFires(Transform choke)
    {
        foreach (Transform child in choke)
        {
            if (child.name == "Fire Medium" || child.name == "Fire Small")
                child.gameObject.SetActive(false);
        }
    }


}
