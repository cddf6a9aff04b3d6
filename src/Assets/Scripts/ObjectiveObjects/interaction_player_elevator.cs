/*
 * An elevator button. A click while highlightable, once the elevator reports it started, disables
 * the button and slender, and makes a nearby chaser run away. After progress reaches the required
 * count, the chaser also flees each frame while the player is within 10 units of the button.
 */
using UnityEngine;

public class interaction_player_elevator : interaction_player_object
{
	private ElevatorScript elevator;
	
	private void OnEnable()
	{
        // The lookup repeats on every enable and needs an object named "Elevator".
        elevator = GameObject.Find("Elevator").GetComponent<ElevatorScript>();
        _ObjectClicked = OnObjectClicked;
	}
	
	private void OnObjectClicked(bool pbClicked)
	{
		// Short-circuit order means StartElevator is only attempted on a real click while
		// highlightable.
		if(pbClicked && bHighlightable && elevator.StartElevator())
		{
			bHighlightable = false;
			slender.isEnabled(false);
			
			// Within 20 units, a chaser that is not already running stops chasing and starts its
			// RunAway coroutine.
			if(Vector3.Distance(Game.chaserv2.transform.position, player.transform.position) < 20.0f && !Game.chaserv2.IsRunning())
			{
				Game.chaserv2.StopChasing();
				Game.chaserv2.StartCoroutine("RunAway");
			}
		}
	}
	
	private void Update()
	{
		if(view.progress != view.necessaryprogress)
			return;
		else if(Vector3.Distance(Game.player.transform.position, transform.position) < 10.0f && !Game.chaserv2.IsRunning())
		{
			Game.chaserv2.StopChasing();
			Game.chaserv2.StartCoroutine("RunAway");
		}
	}
	
	public override bool isHighlightable()
	{
		// The colour shows blocked before enough progress, but the result still depends only on
		// bHighlightable.
		if(view.progress < view.necessaryprogress)
			cHighlightColor = cBlockedColor;
		else
			cHighlightColor = cInteractableColor;
		return bHighlightable;
	}
}
