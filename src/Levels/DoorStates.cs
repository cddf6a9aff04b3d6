/*
 * Sets up the house doors for a level and can later make interior doors swing by themselves. Init
 * must run first, because it fills the door array that DoorsOpen and RandomizeDoors read. Init
 * opens free doors to random angles and turns blocked exterior doors into objectives.
 * RandomizeDoors flags chosen interior doors through bIsBarricaded, and RandomDoorAnim reads that
 * flag to tween each door once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DoorStates : BaseScript
{
	public bool randomBlockedExits;
	public bool soundOnOpenDoors;
	
	private interaction_player_clickdoor[] doors;
	
	public void Init()
    {	
		int barricades = 0;
		// The order returned by SpawnController.ShuffleArrayObject decides which exterior doors
		// get the three weather sound slots below.
		doors = SpawnController.ShuffleArrayObject(FindObjectsOfType(typeof(interaction_player_clickdoor))) as interaction_player_clickdoor[];
		for (int i = 0; i < doors.Length; i++)
        {
            // Doors that are neither barricaded nor locked only get a random rest angle and need
            // nothing else.
            if (!doors[i].bIsBarricaded && !doors[i].bIsLocked)
            {
                doors[i].transform.localEulerAngles = new Vector3(0, Random.Range(doors[i].fMinClosedSwingDegrees, doors[i].fMaxOpenSwingDegrees), 0);
                continue;
            }		
			if (doors[i].bExteriorDoor && randomBlockedExits)
			{
				continue;
			}
			// The first three blocked exterior doors reached are left ajar between half and full
			// swing and get sound ids weather1 to weather3. Rain is played on each with its
			// opening fraction, so a 60 degree angle with a 90 degree maximum gives 0.67.
			if (doors[i].bExteriorDoor && barricades < 3)
			{
                barricades++;
				doors[i].bObjective = true;
				doors[i].transform.localEulerAngles = new Vector3(0, Random.Range(doors[i].fMaxOpenSwingDegrees/2, doors[i].fMaxOpenSwingDegrees), 0);
				doors[i].closedSoundID = "weather" + barricades;
				doors[i].bIsBarricaded = false;
                audioEngine.rainOutside.Play((doors[i].transform.localEulerAngles.y / doors[i].fMaxOpenSwingDegrees), doors[i].gameObject, doors[i].closedSoundID);
			}
			else if (doors[i].bExteriorDoor == true)
			{
				doors[i].bObjective = true;
				doors[i].bIsBarricaded = false;
			}
        }
    }
	
	public int DoorsOpen()
	{
		int open = 0;
		foreach (interaction_player_clickdoor door in doors)
		{
			if (!door.isClosed() && door.bExteriorDoor)
			{
				open++;
			}
		}
		return open;
	}
	
	public void RandomizeDoors()
	{
		float delay;
		foreach (interaction_player_clickdoor door in doors)
		{
			if (!door.bExteriorDoor)
			{
				// Locked interior doors are always chosen and the others with roughly even odds.
				// bIsBarricaded is set here only as the signal that RandomDoorAnim waits on.
				if (Random.value > 0.5f || door.bIsLocked)
				{
					delay = Random.Range(0, 0.2f);
					door.bIsLocked = false;
					door.bIsBarricaded = true;
					StartCoroutine(RandomDoorAnim(door, delay));
				}
			}
		}
	}
	
	//Random rotation for some doors so the house is bumping
	private IEnumerator RandomDoorAnim(interaction_player_clickdoor door, float delay)
	{
		while (door.bIsBarricaded)
		{
            yield return new WaitForSeconds(delay);
			float randomAngle = Random.Range(door.fMinClosedSwingDegrees, door.fMaxOpenSwingDegrees);
            iTween.EaseType easeType;
            float speed;

            // Angles near either limit snap to that limit with a one-second bounce. With limits 0
            // and 90, anything above 72 goes to 90 and anything below 22.5 goes to 0. Angles in
            // between ease over four seconds.
            if (randomAngle > door.fMaxOpenSwingDegrees / 1.25)
            {
                randomAngle = door.fMaxOpenSwingDegrees;
                easeType = iTween.EaseType.easeOutBounce;
                speed = 1;
            }
            else if (randomAngle < door.fMinClosedSwingDegrees + (door.fMaxOpenSwingDegrees - door.fMinClosedSwingDegrees) / 4)
            {
                randomAngle = door.fMinClosedSwingDegrees;
                easeType = iTween.EaseType.easeOutBounce;
                speed = 1;
            }
            else
            {
                easeType = iTween.EaseType.easeInOutExpo;
                speed = 4;
            }
			iTween.RotateTo(door.gameObject, iTween.Hash("name", door.closedSoundID, "y", randomAngle, "islocal", true, "time", speed, "easetype", easeType, "oncomplete", "SlamDoor"));
			// Clearing the flag ends the loop after this one tween unless something sets the flag
			// again before the next frame.
			door.bIsBarricaded = false;
			yield return null;
		}
	}
}
