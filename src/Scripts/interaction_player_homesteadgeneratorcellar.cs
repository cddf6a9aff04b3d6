/*
 * Runs the cellar generator sequence: a click powers the lights, then two coroutines run side by
 * side. CycleLights keeps switching random lights off and back on and, on a chance, hands over to
 * CycleActor. CycleActor places the actor at the path node nearest one light during a brief
 * blackout, then restarts the cycle. ResetIfPlayerTooClose keeps a visible actor facing the player
 * and hides it behind another blackout once the player comes close. Both coroutines share
 * disabledLights, so a blackout brings back only the lights the current cycle left on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class interaction_player_homesteadgeneratorcellar : interaction_player_homesteadgenerator
{
    public GameObject actor;
    public GameObject pathNetwork;
    /// <summary>
    /// Lights switched off in the current cycle. It is rebuilt at the start of each cycle and read
    /// by both blackouts, so those lights stay dark when the others come back.
    /// </summary>
    private List<GameObject> disabledLights;
    private bool cycling;
    public float minDistToPlayer = 5f;
    /// <summary>
    /// Delays in seconds are drawn uniformly from each min/max pair: the On pair sets how long all
    /// lights stay lit between cycles, and the Off pair sets how long the chosen ones stay dark.
    /// </summary>
    public float minLightCycleDelayOn = 2f, maxLightCycleDelayOn = 4f;
    public float minLightCycleDelayOff = 0.5f, maxLightCycleDelayOff = 1.5f;
    /// <summary>
    /// Rolled separately for each light every cycle, so with 0.5 about half go dark; 0 keeps all of
    /// them lit and 1 darkens all of them.
    /// </summary>
    public float lightOffChance = 0.5f;
    /// <summary>
    /// Used twice: as the per-cycle chance of moving the actor, and as one factor of the giggle
    /// chance.
    /// </summary>
    public float charlieSpawnChance = 0.25f;
    private float actorResetDistance = 8;

    public override void PlayerClicked()
    {
        // MakeGeneratorsInactive clears this flag on every cellar generator, so after one click
        // the others fail this check.
        if (bHighlightable)
        {
            audioEngine.generator.Play(1f, gameObject);
            OpenDoors();
            MakeGeneratorsInactive();
            EnableLights();
            // CycleLights must start first, because StartCoroutine runs it up to its first yield
            // at once and that creates disabledLights before ResetIfPlayerTooClose reads it. The
            // string overload lets CycleActor stop it by name.
            StartCoroutine("CycleLights");
            StartCoroutine("ResetIfPlayerTooClose");
        }
    }
    private void MakeGeneratorsInactive()
    {
        // FindObjectsOfType returns the active instances in the scene, so clicking one generator
        // turns off highlighting on all of them, this one included.
        foreach(interaction_player_homesteadgeneratorcellar generator in FindObjectsOfType(typeof(interaction_player_homesteadgeneratorcellar)))
            generator.bHighlightable = false;
    }

    private void EnableLights()
    {
        foreach(Light light in lights)
        {
            // Direct children that carry their own Light are switched on too; CycleLights later
            // toggles whole GameObjects rather than these components.
            foreach(Transform subLight in light.transform)
                if(subLight.light != null) subLight.light.enabled = true; 

            light.enabled = true;
        }
    }

    private IEnumerator CycleLights()
    {
        disabledLights = new List<GameObject>();
        Animator actorAnimator = actor.GetComponent<Animator>();
        while (true)
        {
            disabledLights.Clear();
            foreach(Light light in lights)
            {
                if (Random.value < lightOffChance)
                {
                    light.gameObject.SetActive(false);
                    disabledLights.Add(light.gameObject);
                }
            }

            yield return new WaitForSeconds(Random.Range(minLightCycleDelayOff, maxLightCycleDelayOff));

            // Tracks the current light's index so only the randomly picked light gets the flicker
            // sound and the actor roll; for example, with 4 lights and randomLight 2, only the
            // third light qualifies.
            int i = -1;
            int randomLight = Random.Range(0, lights.Length);
            foreach(Light light in lights)
            {
                i++;
                light.gameObject.SetActive(true);
                if (i == randomLight && Game.controller.surface.name.IndexOf("Terrain") == -1) 
                    audioEngine.flicker.Play(0.15f, light.gameObject, string.Empty);

                // When the actor is standing, this roll hands control to CycleActor at the picked
                // light's position and ends this coroutine, and CycleActor restarts it. Lights
                // after the picked one are not reactivated in this round.
                if (i == randomLight && !actorAnimator.GetBool("Running") && Random.value < charlieSpawnChance)
                {
                    StartCoroutine(CycleActor(light.transform.position));
                    yield break;
                }      
            }

            yield return new WaitForSeconds(Random.Range(minLightCycleDelayOn, maxLightCycleDelayOn));
        }
    }

    private IEnumerator ResetIfPlayerTooClose()
    {
        Transform actorTransform = actor.transform, playerTransform = player.transform;
        Animator actorAnimator = actor.GetComponent<Animator>();
        while (true)
        {
            // While the actor is inactive the loop only waits a frame, so checking resumes as soon
            // as CycleActor shows the actor.
            if (actor.activeInHierarchy)
            {
                Vector3 playerPosition = playerTransform.position;

                if (!actorAnimator.GetBool("Running"))
                    actorTransform.LookAt(playerPosition);

                float distance = Vector3.Distance(playerPosition, actorTransform.position);
                // With actorResetDistance 8, a player 7.5 units away triggers the blackout, and
                // one at 8 or more does not.
                if (distance < actorResetDistance)
                {              
                    // A running actor stays visible; only a standing one vanishes during the
                    // blackout.
                    if(!actorAnimator.GetBool("Running")) 
                        actor.SetActive(false);

                    foreach(Light light in lights)
                        light.gameObject.SetActive(false);             

                    if (Game.controller.surface.name.IndexOf("Terrain") == -1) 
                        audioEngine.flicker.Play(0.15f, null, string.Empty);

                    yield return new WaitForSeconds(0.3f);

                    foreach(Light light in lights)
                        if (disabledLights.IndexOf(light.gameObject) == -1)
                            light.gameObject.SetActive(true);       

                    // Pause so one approach does not retrigger the blackout every frame.
                    yield return new WaitForSeconds(2f);
                }
            }
            yield return null;
        }
    }

    private IEnumerator CycleActor(Vector3 position)
    {
        // Stopping by name works only because CycleLights was started with the string overload, so
        // it is restarted the same way at the end.
        StopCoroutine("CycleLights");
        Vector3 movePosition = FindNodeNear(position);
        float distanceFromPlayer = Vector3.Distance(movePosition, player.transform.position);

        // If the nearest node lies within minDistToPlayer (5 by default) of the player, the actor
        // is not moved and only the light cycle resumes.
        if (distanceFromPlayer > minDistToPlayer)
        {
            foreach (Light light in lights)
                light.gameObject.SetActive(false);
            // The lights go dark for a frame before the actor moves, and the actor is placed a
            // frame before it is shown.
            yield return null;

            actor.transform.position = movePosition;
            actor.transform.LookAt(player.transform.position);
            yield return null;

            actor.SetActive(true);

            // The giggle needs the cellar ambience audible plus two rolls: about 0.2 times
            // charlieSpawnChance, so roughly 0.05 with the default 0.25.
            if (Random.value > 0.8f && Game.audioEngine.cellarambiance.Volume() > 0 && Random.value < charlieSpawnChance)
                audioEngine.charliegiggle.Play(1f, actor);

            yield return new WaitForSeconds(0.3f);

            foreach(Light light in lights)
                if (disabledLights.IndexOf(light.gameObject) == -1)
                    light.gameObject.SetActive(true);       
        }

        StartCoroutine("CycleLights");
    }

    private Vector3 FindNodeNear(Vector3 destination)
    {
        // Starts far away so real nodes almost always win the distance test; an empty network
        // returns the destination itself.
        Vector3 nearestNodePosition = new Vector3(-500, -500, -500);
        int i = 0;
        if (pathNetwork.transform.childCount == 0) return destination;
        foreach (Transform node in pathNetwork.transform)
        {
            i++;
            if (Vector3.Distance(node.position, destination) < Vector3.Distance(nearestNodePosition, destination))
                nearestNodePosition = node.position;
        }
        return nearestNodePosition;
    }
}
