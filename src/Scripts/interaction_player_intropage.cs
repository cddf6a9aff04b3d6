/*
 * Intro page that, once clicked, plays the pickup sound and drops itself 500 units to leave view.
 * Then, 2 to 6 whole seconds later, it plays a scream at the gate and sets the GATE objective.
 */
using UnityEngine;

public class interaction_player_intropage : interaction_player_object 
{
    public GameObject gate;
    public bool clicked;

    private void OnEnable()
    {
        cHighlightColor = cObjectiveColor;
        _ObjectClicked = new ObjectClickedEvent(OnObjectClicked);
    }

    private void OnObjectClicked(bool pbClicked)
    {
        if (pbClicked)
        {
            clicked = true;
            audioEngine.pagePickup.Play();

            transform.position = transform.position + new Vector3(0, -500, 0);
            Invoke("Scream", Random.Range(2, 7));
        }
    }

    private void Scream()
    {
        if (audioEngine.girlScream != null)
            audioEngine.girlScream.Play(1f, gate);
        
        ObjectiveManager.SetObjective(ObjectiveManager.objectives.GATE, false);
    }

    public override bool isHighlightable()
    {
        // Forces a pure blue outline on every highlight check, replacing the lighter objective
        // colour set in OnEnable.
        cHighlightColor = Color.blue;
        return base.isHighlightable();
    }
}
