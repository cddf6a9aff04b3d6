/*
 * Polls every half second, and once the player is within 100 units of where this object started,
 * it plays the distance sound and destroys itself, which ends the polling.
 */
using UnityEngine;

public class FactoryStinger : MonoBehaviour
{
    private Vector3 pos, ppos;
    
    void Start()
    {
        pos = transform.position;
        InvokeRepeating("PlayStinger", 0.5f, 0.5f);
    }
    
    void PlayStinger()
    {
        ppos = Game.player.transform.position;
        if(Vector3.Distance(ppos, pos) < 100)
        {
            Game.audioEngine.distance.Play(1, null);
            Destroy(gameObject);
        }
    }
    
}
