/*
 * Every half second, casts a ray from its starting position toward the player, up to 35 units. If
 * the FPS collider is hit first, it plays the stinger and destroys this component, which ends the
 * repeat.
 */
using UnityEngine;

public class IntroStinger : MonoBehaviour
{
    private Vector3 pos;
    private Vector3 ppos;
    void Start()
    {
        pos = transform.position;
        InvokeRepeating("PlayStinger", 0.5f,0.5f);
    }

    void PlayStinger()
    {
        ppos = Game.player.transform.position;
        RaycastHit hitinfo = new RaycastHit();
        if (Physics.Raycast(pos, ppos - pos, out hitinfo, 35) && hitinfo.collider.name == "FPS")
        {
            Game.audioEngine.whatisthis.Play(1.0f);
            Destroy(this);
        }
    }
}
