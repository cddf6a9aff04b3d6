/*
 * Makes a flock of birds fly up once, with a one-in-two chance on each player entry. Until the
 * chance succeeds the birds stay inactive, and later entries can still trigger them.
 */
using UnityEngine;
        

public class BirdsLaunch : MonoBehaviour {
	
	public GameObject Birds;
	public float height = 50;
	private bool triggered;
	
	void OnTriggerEnter(Collider triggerer)
	{
		// Only the player counts; other colliders entering the trigger are ignored.
		if(triggerer.gameObject == Game.player.gameObject)
		{
			//dice roll
			if(Random.value > 0.5f)
			{
				if(!triggered) 
				{
					//begin lift crows
					triggered = true;
					Birds.SetActive(true);
					// The birds rise by the height value, for example 50 units, over one second,
					// and the crow sound is attached to them.
					iTween.MoveTo(Birds, Birds.transform.position + new Vector3(0, height,0), 1f);
					Game.audioEngine.crows.Play(1f,Birds);
				} 
			}
		}
	}
}
