/*
 * Runs the elevator that carries the player up once every objective is done. SetElevatorLights
 * shows progress on the ElevatorLights children and plays a chime. StartElevator checks progress,
 * locks pausing and schedules InitElevator after delay. InitElevator parents the player to the car
 * and tweens it up to elevatorTop, and OnElevatorUpComplete then releases the player.
 */
using UnityEngine;

public class ElevatorScript : BaseScript {

    private bool elevatorEnabled = false;
    
    /* Elevator configuration */
	public float elevatorTop = 225.5f;
	public float elevatorBottom = 0.4f;
	/// <summary>
	/// Duration in seconds of the upward tween, not a rate.
	/// </summary>
	public float speed = 10f;
	public float delay = 1f;
	public iTween.EaseType animationType = iTween.EaseType.easeInOutExpo;
	
	private Transform elevatorLights;
	
	void Start () {
		elevatorLights = GameObject.Find ("ElevatorLights").transform;
	}
	
	/// <summary>
	/// The first view.progress child lights turn green and the rest red: with progress 2 and five
	/// lit children, two are green and three red. Children without a Light are skipped and not
	/// counted.
	/// </summary>
	public void SetElevatorLights() {
		int lights = view.progress;
		foreach(Transform light in elevatorLights)
		{
			if(light.light != null)
			{
				if(lights <= 0)
				{
					light.light.color = Color.red;
				}
				else
				{
					light.light.color = Color.green;
				}
				lights--;
            }
		}
		if(view.progress == view.necessaryprogress)
		{
			audioEngine.elevatordingloud.Play (1f, this.gameObject, string.Empty, 500f, false);
			ObjectiveManager.SetObjective(ObjectiveManager.objectives.ELEVATORESCAPE, false);
		}
		else
		{
			audioEngine.elevatording.Play (1f, this.gameObject, string.Empty, 500f, false);
		}
    }
    
    public bool StartElevator()
    {
        // Returns true only on the call that starts the ride. While the ride runs, further calls
        // return false without showing the warning.
        if (view.progress >= view.necessaryprogress && !elevatorEnabled)
        {
            controls.pauseable = false;
            controller.ToggleLimp(false);
            controller.CancelCrouch();
            elevatorEnabled = true;
            audioEngine.elevator.Play(1, gameObject);
            Invoke("InitElevator", delay);
            return true;
        }
        else if(!elevatorEnabled)
        {
            gamegui.InitializeGUI("elevatorwarn", 3f, GUIManager.displayanimations.FADEINOUT, 1);
        }
        return false;
    }
    
    void OnElevatorUpComplete()
    {
        audioEngine.elevator.Stop();
        player.transform.parent = null;
        mover.enabled = true;
        controls.pauseable = true;
        if(Debug.isDebugBuild)
        {
            Debug.Log("Elevator Arrived at Destination.");
        }
    }
    
    void InitElevator()
    {
        // Parenting the player to the car makes it ride along while the mover is off;
        // OnElevatorUpComplete undoes both.
        player.transform.parent = transform;
        mover.enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash("name", "elevator", "y", elevatorTop, "time", speed, "easetype", animationType,
            "oncomplete", "OnElevatorUpComplete"));
    }
}
