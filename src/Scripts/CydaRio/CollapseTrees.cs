/*
 * Drops the trees under this object when the player first enters its trigger, then turns the area
 * into a fire volume. Each child other than the fire children gets a Rigidbody and TreeHitGround
 * one frame later and slows under rising drag. The first one processed also swaps this object's
 * collider for a new trigger box that carries a FireVolume copied from FireVolumeLarge.
 */
using System.Collections;
using UnityEngine;

public class CollapseTrees : MonoBehaviour
{
    public FireVolume firevol;

    private int runtimes;
    private bool triggered;

    void Start()
    {
        firevol = GameObject.Find("FireVolumeLarge").GetComponent<FireVolume>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Game.player)
        {
            if (triggered)
                return;

            triggered = true;

            foreach (Transform child in transform)
            {
                if (child.name == "Fire Medium" || child.name == "Fire Small")
                    continue;

                // runtimes is 0 only for the first non-fire child, so the collider swap runs once.
                if (runtimes == 0)
                    StartCoroutine(Collapse(child, true));
                else
                    StartCoroutine(Collapse(child));

                runtimes++;
            }
        }
    }

    IEnumerator Collapse(Transform t, bool init = false)
    {
        yield return null;

        t.gameObject.AddComponent<Rigidbody>();
        t.gameObject.AddComponent<TreeHitGround>();
        t.rigidbody.mass = 100;
        t.rigidbody.velocity = new Vector3(0, -1, 0);
        t.rigidbody.constraints = RigidbodyConstraints.FreezeRotationY;

        StartCoroutine(Drag(t));

        if (init)
        {
            // Destroy is deferred to the end of the frame, so the yield lets the old collider go
            // before the new BoxCollider is added.
            Destroy(collider);
            yield return null;

            BoxCollider col = gameObject.AddComponent<BoxCollider>();
            yield return null;

            col.isTrigger = true;
            yield return null;

            FireVolume vol = gameObject.AddComponent<FireVolume>();
            yield return null;

            vol.fire_texture = firevol.fire_texture;
            vol.alphaTickDown = firevol.alphaTickDown;
            vol.fireTickTime = firevol.fireTickTime;
            vol.fireDamage = firevol.fireDamage;
        }
    }

    IEnumerator Drag(Transform t)
    {
        // Drag climbs by 0.05 per frame, so going from 0 to 100 takes 2000 frames.
        while (t.rigidbody.drag < 100)
        {
            t.rigidbody.drag += 0.05f;
            
            yield return null;
        }
    }
}
