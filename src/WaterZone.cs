/*
 * If the object has no AudioSource, plays the lake sound on it. Then, if a spline with child nodes
 * is set, it moves the object every second toward the node nearest the player, so the sound
 * follows the player along the spline.
 */
using UnityEngine;
using System.Collections;

public class WaterZone : MonoBehaviour {
    public Transform spline;
    public float distance=5f;
	// Use this for initialization
	IEnumerator Start () {
        yield return null;
        if(this.audio==null) {
            // A random suffix from 0 to 98 makes the IDs of zones sharing a name less likely to
            // match.
            string ID = "Water" + this.name + Random.Range(0, 99);
            Game.audioEngine.lake.Play(1.0f, this.gameObject, ID, this.distance);
        }

        if(this.spline!=null && this.spline.childCount!=0) {
            while(true) {
                iTween.MoveTo(this.gameObject, iTween.Hash("position", GetNodeNear(Game.player.transform.position), "time", 1));
                yield return new WaitForSeconds(1f);
            }
        }
	}

    /// <summary>
    /// Linear scan of the spline's children; the first node sets nearest, so the -500 start value
    /// is never returned when there is a child.
    /// </summary>
    Vector3 GetNodeNear(Vector3 destination) {
        Vector3 nearest = new Vector3(-500, -500, -500);
        int cnt = 0;
        foreach(Transform node in this.spline) {
            cnt++;
            if(cnt == 1 || Vector3.Distance(node.position, destination) < Vector3.Distance(nearest, destination)) {
                nearest = node.position;
            }
        }
        return nearest;
    }
}
