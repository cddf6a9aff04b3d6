/*
 * Marks a player spawn point with an optional gate that SpawnController hides at spawn and can
 * show again through CloseGate.
 */
using UnityEngine;

public class ForestSpawnSettings : MonoBehaviour {
	public GameObject gate;
}
