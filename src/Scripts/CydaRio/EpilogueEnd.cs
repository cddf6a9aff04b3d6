/*
 * Loads the credits level as soon as the player enters this trigger.
 */
using UnityEngine;

public class EpilogueEnd : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Game.player)
            Application.LoadLevel(GameManager.lvl_credits);
    }
}
