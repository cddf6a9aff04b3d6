/*
 * Every half second, but only while its renderer is visible to some camera, casts a ray toward the
 * player within 7 units. If the FPS collider is hit first, it plays the scrapbook sound and
 * destroys this component.
 */
using UnityEngine;

public class ScrapbookStinger : MonoBehaviour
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
        if (renderer.isVisible)
        {
            ppos = Game.player.transform.position;
            RaycastHit hitinfo = new RaycastHit();
            if (Physics.Raycast(pos, ppos - pos, out hitinfo, 7) && hitinfo.collider.name == "FPS")
            {
                Game.audioEngine.ascrapbook.Play(1.0f);
                Destroy(this);
            }
        }
    }
}
