using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//Base of the game's creatures (Slender, the chasers, their pathing controllers and the testing probe):
//what the player can see of them, what they can see, and the path nodes they move between.
public class AIBaseScript : BaseScript
{
	public delegate void OnGroundedEvent(bool grounded);
	public OnGroundedEvent _OnGroundedEvent;

	public Renderer model;
	public Material transmat;

	//Layers that hide the creature from the player (walls, terrain). Nothing set means every layer.
	public LayerMask hiddenMask;

	[System.NonSerialized]
	public CharacterController charcontroller;

	//The probe moved to a candidate spot to test it before the creature goes there.
	[System.NonSerialized]
	public TestingObject tos;

	/// <summary>
	/// Layer 2 is Unity's Ignore Raycast layer, so colliders on it never block sight or cover.
	/// </summary>
	private const int sightLayers = ~(1 << 2);	//everything but Ignore Raycast
	private const float sightRange = 50f;
	private const float fieldOfView = 120f;

	private Transform[] nodes;

	protected new void Awake()
	{
		base.Awake();
		charcontroller = GetComponent<CharacterController>();
	}

	protected void Start()
	{
		GameObject probe = GameObject.Find("Testing Object");
		if(probe != null)
			tos = probe.GetComponent<TestingObject>();
	}

	public void isEnabled(bool toggle)
	{
		enabled = toggle;

		if(model != null)
			model.enabled = toggle;
	}

	//Drops the creature onto the ground below it, then reports it.
	public IEnumerator Ground(float stepTime)
	{
		if(charcontroller != null)
		{
			// At most 200 steps of 0.25 units, so it drops up to 50 units before it gives up.
			for(int i = 0; i < 200 && !charcontroller.isGrounded; i++)
			{
				charcontroller.Move(Vector3.down * 0.25f);
				yield return new WaitForSeconds(stepTime);
			}
		}

		// Fires with true even when the step cap ran out or there is no CharacterController.
		if(_OnGroundedEvent != null)
			_OnGroundedEvent(true);
	}

	/* VISIBILITY */

	//Out of the player's view, or something solid between the player and it.
	public bool isHidden(bool checkExtremeties = true)
	{
		Bounds body = BodyBounds();

		// Any one visible point makes the creature visible, so the centre is tested first and the
		// ends only if it is hidden.
		if(!IsHiddenPoint(body.center))
			return false;

		if(checkExtremeties)
		{
			// The ends are 90% of the half-height above and below the centre. For a 2-unit-tall
			// body that is 0.9 units each way.
			Vector3 reach = new Vector3(0, body.extents.y * 0.9f, 0);
			if(!IsHiddenPoint(body.center + reach) || !IsHiddenPoint(body.center - reach))
				return false;
		}

		return true;
	}

	//Its middle is in the player's view and nothing is in the way.
	public bool IsVisibleInPlayerView()
	{
		return !IsHiddenPoint(BodyBounds().center);
	}

	//Something solid stands between the player and it, wherever the player looks.
	public bool isOccluded()
	{
		Camera playercam = PlayerCamera();
		if(playercam == null)
			return true;

		return IsBlocked(playercam.transform.position, BodyBounds().center);
	}

	//Inside the lit flashlight's cone, within its range, with nothing in the way.
	public bool isIlluminated()
	{
		if(flashlight == null || !flashlight.isOn())
			return false;

		Light torch = flashlight.light;
		if(torch == null || !torch.enabled || torch.intensity <= 0f)
			return false;

		Vector3 center = BodyBounds().center;
		Vector3 toBody = center - torch.transform.position;

		if(toBody.magnitude > torch.range)
			return false;

		if(Vector3.Angle(torch.transform.forward, toBody) > torch.spotAngle / 2f)
			return false;

		return !IsBlocked(torch.transform.position, center);
	}

	//It sees the player: in range, nothing in the way and, unless anyDirection, in front of it.
	public bool CanSeePlayer(bool anyDirection = false)
	{
		if(player == null)
			return false;

		Vector3 eyes = BodyBounds().center;
		// Aims at the player's camera when there is one, so sight is judged at eye height.
		Vector3 target = cam != null ? cam.transform.position : player.transform.position;
		Vector3 toPlayer = target - eyes;

		if(toPlayer.magnitude > sightRange)
			return false;

		if(!anyDirection && Vector3.Angle(transform.forward, toPlayer) > fieldOfView / 2f)
			return false;

		RaycastHit hit;
		if(Physics.Linecast(eyes, target, out hit, sightLayers))
		{
			// The line starts inside the creature's own collider, so hitting itself still counts
			// as seeing the player.
			return hit.transform == player.transform || hit.transform.IsChildOf(player.transform) || hit.transform.IsChildOf(transform);
		}
		return true;
	}

	public void lookAtPlayer()
	{
		if(player == null)
			return;

		Vector3 direction = player.transform.position - transform.position;
		direction.y = 0;

		// Skips a zero direction, so the facing stays as it is when the player is straight above
		// or below.
		if(direction.sqrMagnitude > 0.0001f)
			transform.rotation = Quaternion.LookRotation(direction);
	}

	private Camera PlayerCamera()
	{
		return cam != null ? cam.camera : null;
	}

	//Its body: the collider where there is one, else the model, else a point at head height.
	private Bounds BodyBounds()
	{
		if(collider != null)
			return collider.bounds;

		if(model != null)
			return model.bounds;

		// Zero-size bounds one unit above the pivot, so the centre and both ends are the same
		// point.
		return new Bounds(transform.position + Vector3.up, Vector3.zero);
	}

	private bool IsHiddenPoint(Vector3 point)
	{
		Camera playercam = PlayerCamera();
		if(playercam == null)
			return true;

		Vector3 viewport = playercam.WorldToViewportPoint(point);
		// z at or below 0 is behind the camera. x or y outside 0..1 is off screen.
		if(viewport.z <= 0f || viewport.z > playercam.farClipPlane || viewport.x < 0f || viewport.x > 1f || viewport.y < 0f || viewport.y > 1f)
			return true;

		return IsBlocked(playercam.transform.position, point);
	}

	//The first thing on the line is neither this creature nor nothing.
	private bool IsBlocked(Vector3 from, Vector3 to)
	{
		// A hiddenMask of 0 falls back to sightLayers instead of hitting nothing.
		int mask = hiddenMask.value != 0 ? hiddenMask.value : sightLayers;

		RaycastHit hit;
		if(!Physics.Linecast(from, to, out hit, mask))
			return false;

		// Hitting this creature's own colliders does not count as being blocked.
		return hit.transform != transform && !hit.transform.IsChildOf(transform);
	}

	/* PATH NODES */

	//The path nodes are the markers of the pathing networks (hidden at runtime by CleanUpNodes).
	private Transform[] Nodes()
	{
		// Collected once and cached, so networks added after the first call are never seen. With
		// no networks the array is empty.
		if(nodes == null)
		{
			List<Transform> found = new List<Transform>();
			CleanUpNodes[] networks = FindObjectsOfType(typeof(CleanUpNodes)) as CleanUpNodes[];

			foreach(CleanUpNodes network in networks)
			{
				foreach(MeshRenderer node in network.GetComponentsInChildren<MeshRenderer>())
				{
					found.Add(node.transform);
				}
			}
			nodes = found.ToArray();
		}
		return nodes;
	}

	public Vector3 GetNodeFarthestFrom(Vector3 position)
	{
		// With no nodes, this returns the creature's own position.
		Vector3 farthest = transform.position;
		float distance = -1f;

		foreach(Transform node in Nodes())
		{
			float d = Vector3.Distance(node.position, position);
			if(d > distance)
			{
				distance = d;
				farthest = node.position;
			}
		}
		return farthest;
	}

	public Vector3 GetNodeNear(Vector3 position)
	{
		return GetNodeIfInRange(position, Mathf.Infinity);
	}

	//The nearest node within range, else the position itself.
	public Vector3 GetNodeIfInRange(Vector3 position, float range)
	{
		Vector3 nearest = position;
		float distance = range;

		foreach(Transform node in Nodes())
		{
			float d = Vector3.Distance(node.position, position);
			// The <= lets a node at exactly the range count, and on equal distances the later node
			// wins.
			if(d <= distance)
			{
				distance = d;
				nearest = node.position;
			}
		}
		return nearest;
	}
}
