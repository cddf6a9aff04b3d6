/*
 * A door that swings open or shut on a click. It tweens its local Y rotation toward whichever end
 * it is currently farther from and times handle, squeak and slam sounds around the swing. Start
 * must run before any click, because it creates the tween name and hooks OnDoorControllable into
 * the base class's controllable delegate. Touching the player stops the running swing by that name
 * and blocks new swings until the player leaves. Subclasses react through the empty open, closed
 * and per-frame hooks, which iTween sends by name.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class interaction_player_clickdoor : interaction_player_doorState
{
	/// <summary>
	/// Target local Y angle, in degrees, for the fully open door. The closed target below defaults
	/// to 0.
	/// </summary>
	public float fMaxOpenSwingDegrees = 100;
	public float fMinClosedSwingDegrees;

	[System.NonSerialized]
	public string closedSoundID = string.Empty;
	
	private Transform doorTransform;
	
	/// <summary>
	/// Set while the player's collider touches the door. While it is set, clicks start no swing.
	/// </summary>
	private bool playerCollidedWithDoor;
	
	protected void Start()
	{
		base.Start();
		closedSoundID = System.Guid.NewGuid().ToString();
		// Registers the swing handler with the base door, which calls it once a click is allowed
		// through.
		_DoorControllable = OnDoorControllable;
		doorTransform = transform;
	}

	private void OnDoorControllable(bool pControllable)
	{
		// Uses the base check, which also sets the highlight colour.
		if(!isHighlightable())
			return;
		
		if(pControllable && !playerCollidedWithDoor)
		{
			if(isClosed())
				audioEngine.doorHandle.Play(1.0f, gameObject);
			StartCoroutine(DoorSound());
			// True when the angle is nearer the closed end, so the door opens. Otherwise it
			// closes. For example, with max 100, min 0 and angle 10, |10-100|=90 is greater than
			// |10-0|=10, so it swings to 100.
			if(isCloserToBeingOpen())
				iTween.RotateTo(gameObject,iTween.Hash("name",closedSoundID,
				                                       "y",fMaxOpenSwingDegrees,
				                                       "islocal",true,
				                                       "time",2,
				                                       "easetype",iTween.EaseType.easeOutQuint,
				                                       "oncomplete", "OnOpen",
				                                       "onupdate", "UpdateDoorOpening"));
			else
				iTween.RotateTo(gameObject,iTween.Hash("name",closedSoundID,
				                                       "y",fMinClosedSwingDegrees,
				                                       "islocal",true,
				                                       "time",2,
				                                       "easetype",iTween.EaseType.easeOutQuint,
				                                       "oncomplete", "OnClosed",
				                                       "onupdate", "UpdateDoorClosing"));
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		if(other.gameObject == Game.player)
		{
			// Halts the swing where it is so the door does not keep rotating into the player.
			iTween.StopByName(closedSoundID);
			playerCollidedWithDoor = true;
		}
	}
	
	private void OnCollisionExit(Collision other)
	{
		if(other.gameObject == Game.player)
			playerCollidedWithDoor = false;
	}
	
	private IEnumerator DoorSound()
	{
		// Waits 0.05 to 0.15 s, then squeaks half the time. The slam sound plays 0.85 s later
		// whichever way the door is moving.
		yield return new WaitForSeconds(Random.Range(0.05f,0.15f));
		if(Random.value > 0.5f)
			audioEngine.doorSqueak.Play(1.0f, gameObject);
		yield return new WaitForSeconds(0.85f);
		audioEngine.doorClosed.Play(1.0f, gameObject);
	}

	protected virtual void OnClosed() { }
	
	protected virtual void OnOpen() { }
	
	protected virtual void UpdateDoorClosing() { }
	
	protected virtual void UpdateDoorOpening() { }

	public bool isCloserToBeingOpen()
	{
		return Mathf.Abs(doorTransform.localEulerAngles.y - fMaxOpenSwingDegrees) > Mathf.Abs(doorTransform.localEulerAngles.y - fMinClosedSwingDegrees);
	}

	public bool isClosed()
	{
		// Anything within 5 degrees above the closed angle counts as closed. With min 0, angles
		// below 5 qualify. localEulerAngles.y is reported in 0 to 360, so an angle just under 360
		// does not.
		if(transform.localEulerAngles.y < fMinClosedSwingDegrees+5.0f)
			return true;
		return false;
	}
	
	public bool isFullyOpen()
	{
		// With max 100, any angle above 95 counts as fully open.
		if(transform.localEulerAngles.y > fMaxOpenSwingDegrees-5.0f)
			return true;
		return false;
	}
}
