/*
 * When the player first enters the house, the knocking at the church door is ended and the door is
 * flung open. The running sound plays from that door.
 */
using UnityEngine;

public class EnterHomesteadHouse : MonoBehaviour {

	public GameObject churchDoor;
	public HomeSteadSlamDoor2 churchDoorTrigger;
	private bool isActive;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player  && !isActive)
		{
			isActive = true;
			// Setting this flag ends the knocking loop in HomeSteadSlamDoor2 at its next
			// iteration.
			churchDoorTrigger.stopKnocking = true;
			Game.audioEngine.charlielockedinchurch.Stop(string.Empty);
			Game.audioEngine.doorSlamOpen.Play(0.5f,churchDoor,string.Empty,500f);
			Game.audioEngine.charlierun.Play(0.5f,churchDoor,string.Empty,500f);
			// The door swings to a y rotation of 250 over half a second.
			iTween.RotateTo(churchDoor,iTween.Hash("y",250,"time",0.5f));
		}
	}
}
