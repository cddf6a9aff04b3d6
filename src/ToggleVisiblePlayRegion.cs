/*
 * Switches between the house area and the outdoor terrain. true turns on terrains whose name
 * contains House and the House object, and turns off every other terrain; false does the reverse.
 * Start collects the terrains once and begins with the house hidden.
 */
using UnityEngine;

public class ToggleVisiblePlayRegion : MonoBehaviour {
    Terrain[] terrains;
    GameObject house;

    void Start() {
        this.terrains = FindObjectsOfType(typeof(Terrain)) as Terrain[];
        this.house = GameObject.Find("House");
        this.ToggleRegion(false);
    }

    public void ToggleRegion(bool toggle) {
        foreach(Terrain terrain in this.terrains) {
            if(terrain.name.IndexOf("House")!=-1) {
                terrain.gameObject.SetActive(toggle);
            } else {
                terrain.gameObject.SetActive(!toggle);
            }
        }
        this.house.gameObject.SetActive(toggle);
    }
}
