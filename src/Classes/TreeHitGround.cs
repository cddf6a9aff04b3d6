/*
 * Sets fire markers burning when a tree piece lands. The first collision among the pieces that
 * share a parent plays the collapse sound. For each sibling named Fire Small, Fire Medium or Fire
 * Large, it then spawns a copy of the matching emitter's SpriteFire, or adds an emission point
 * there when that is null. Start finds the three emitters by scene name, so all three must exist
 * in the scene.
 */
using UnityEngine;

public class TreeHitGround : MonoBehaviour {
	public bool collided;
	FirePoints lgfire; 
	FirePoints mdfire; 
	FirePoints smfire;
	
	void Start () {
		lgfire = GameObject.Find("Fire Emitter Large").GetComponent<FirePoints>();
		
		mdfire = GameObject.Find("Fire Emitter Medium").GetComponent<FirePoints>();
		
		smfire = GameObject.Find("Fire Emitter Small").GetComponent<FirePoints>();
	}
	void OnCollisionEnter(){
			// Collided scans every sibling, this piece included. Once any piece under the same
			// parent has collided, the rest do nothing, so fires are placed only once per parent.
			if(!collided && !Collided()){
				collided = true;
				Game.audioEngine.treecollapse.Play(1, gameObject, string.Empty, 500, false);
				foreach(Transform child in transform.parent.transform){
					if(child.name == "Fire Small"){
						if(smfire.SpriteFire != null){
							GameObject newchild = Instantiate(smfire.SpriteFire, child.position, Quaternion.identity) as GameObject;
							// Lifts the copy by half its renderer's bounds height, so a sprite
							// centred on its pivot rests on the marker instead of sinking halfway
							// below it.
							newchild.transform.position = newchild.transform.position + new Vector3(0, newchild.GetComponent<Renderer>().bounds.extents.y, 0);
							newchild.SetActive(true);
						} else {
							smfire.effectBehaviour.AddEmissionPoint(child.position,10);
						}
					} else if(child.name == "Fire Medium"){
						if(mdfire.SpriteFire != null){
							GameObject newchild = Instantiate(mdfire.SpriteFire, child.position, Quaternion.identity) as GameObject;
							newchild.transform.position = newchild.transform.position + new Vector3(0, newchild.GetComponent<Renderer>().bounds.extents.y, 0);
							newchild.SetActive(true);
						} else {
							mdfire.effectBehaviour.AddEmissionPoint(child.position,10);
						}
					} else if(child.name == "Fire Large"){
						if(lgfire.SpriteFire != null){
							GameObject newchild = Instantiate(lgfire.SpriteFire, child.position, Quaternion.identity) as GameObject;
							newchild.transform.position = newchild.transform.position + new Vector3(0, newchild.GetComponent<Renderer>().bounds.extents.y, 0);
							newchild.SetActive(true);
						} else {
							lgfire.effectBehaviour.AddEmissionPoint(child.position,10);
						}
					}
				}
			}
	}
	bool Collided(){
		foreach(Transform child in transform.parent.transform){
			TreeHitGround thg = child.gameObject.GetComponent<TreeHitGround>();
			if(thg == null){
				continue;
			}
			if(thg.collided == true){
				return true;
			}
		}
		return false;
	}
}
