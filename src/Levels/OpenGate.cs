/*
 * Opens the gate to 40 degrees yaw when the player enters holding the flashlight, then disables
 * this trigger.
 */
using UnityEngine;

public class OpenGate : MonoBehaviour
{
	public Transform gate;
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == Game.player && inventory_player_manager.HasItem("Flashlight"))
		{
			gate.rotation = Quaternion.Euler(0, 40, 0);
			gameObject.SetActive(false);
		}
	}
}
