/*
 * While the object stays active, it drops a new empty object with a 6-unit sphere collider at its
 * position every half second, keeping a ring of at most 50 markers that covers about the last 25
 * seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CollisionDump : MonoBehaviour
{
    GameObject[] collisionDump;

    IEnumerator Start()
    {
        collisionDump = new GameObject[50];

        int counter = 0;

        while (gameObject.activeInHierarchy)
        {
            yield return new WaitForSeconds(0.5f);

            // A slot in use still holds the marker from 50 ticks ago, which is destroyed before
            // the slot is reused.
            if (collisionDump[counter] != null)
            {
                Destroy(collisionDump[counter]);
            }
            collisionDump[counter] = new GameObject();
            collisionDump[counter].transform.position = transform.position;
            SphereCollider col = collisionDump[counter].AddComponent<SphereCollider>();
            col.radius = 6;
            counter++;

            if (counter >= collisionDump.Length)
            {
                counter = 0;
            }
        }
    }
}
