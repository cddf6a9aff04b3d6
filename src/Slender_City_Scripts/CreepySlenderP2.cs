using UnityEngine;
using System.Collections;

//The haunted house's last Slender: he stands before the player at the death zone and closes in
//whenever he is out of sight; seeing him drains the sanity (CreepyPasta), reaching the player ends it.
public class CreepySlenderP2 : AIBaseScript
{
	private const float reach = 1.5f;

	public IEnumerator Move(float distance)
	{
		if(model == null)
			model = GetComponentInChildren<SkinnedMeshRenderer>();
		isEnabled(true);
		PlaceBeforePlayer(distance);

		while(!view.lost)
		{
			lookAtPlayer();

			if(isHidden(true))
			{
				distance = Mathf.Max(reach, distance * 0.75f);
				PlaceBeforePlayer(distance);
			}
			else
			{
				view.cansee = true;
			}

			if(distance <= reach)
			{
				endgame.PlayerLost(true, 9999);
				yield break;
			}

			yield return new WaitForSeconds(1f);
		}
	}

	//On the ground, the given distance along the player's view.
	private void PlaceBeforePlayer(float distance)
	{
		Vector3 forward = cam.transform.forward;
		forward.y = 0;
		if(forward.sqrMagnitude < 0.0001f)
			forward = player.transform.forward;

		Vector3 position = player.transform.position + forward.normalized * distance;

		RaycastHit hit;
		if(Physics.Raycast(position + Vector3.up * 5f, Vector3.down, out hit, 20f))
			position.y = hit.point.y;

		transform.position = position;
		lookAtPlayer();
	}
}
