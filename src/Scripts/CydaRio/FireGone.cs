/*
 * Deactivates its own object when the player walks into its trigger.
 */
using UnityEngine;

public class FireGone : MonoBehaviour
{
    public GameObject fire;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Game.player)
        {
            gameObject.SetActive(false);
        }
    }
}
