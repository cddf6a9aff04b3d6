/*
 * Runs a chaser enemy as a set of cooperating coroutines that share the flags activated, chasing,
 * caught, stunned and running. Activate starts the music, a first patrol move, DetectPlayer and
 * StopStandingAround. DetectPlayer turns chasing on when the player is seen or sensed, and
 * StartChasing then launches ChasePlayer, CheckIfStunned and CheckIfCatching, each looping only
 * while its flags allow. Movement goes through the navigation controller, whose path-reached event
 * lands in PathComplete and restarts LookAroundAndPatrol when the chaser is idle. Coroutines that
 * must be stopped on their own are started by string name, because StopCoroutine with a name only
 * stops those.
 */
using System.Collections;
using UnityEngine;

public class ChaserV2 : AIBaseScript
{
    /// <summary>
    /// Bounds, in world units, of the random patrol offset from the centre; the max is also the
    /// search radius for snapping that point onto the navmesh.
    /// </summary>
    public float pathAroundRangeMin = 25;
    public float pathAroundRangeMax = 100;

    /// <summary>
    /// Chase persistence in seconds after losing sight; DetectPlayer interpolates between these by
    /// game progress.
    /// </summary>
    public float minChaseTime = 10;
    public float maxChaseTime = 25;

    public float walkSpeed = 3;
    public float runSpeed = 6;
    public float chaseSpeed = 9;

    /// <summary>
    /// Added to the centre's y for a random patrol point; topFloorHeight is picked 30% of the time.
    /// </summary>
    public float bottomFloorHeight = 13;
    public float topFloorHeight;

    public float stoppingDistance = 3;

    public float summonSlenderIfPlayerEvasive = 30;

    public Transform pathingCenter;

    GenericNavmeshAgentController navigationController;
    ChaserAnimation animationController;

    bool playedChasingMusic = false;
    bool activated = false;
    bool chasing = false;
    bool caught = false;
    bool stunned = false;
    bool running = false;

    void Start()
    {
        model = GetComponentInChildren<Renderer>();
        animationController = GetComponent<ChaserAnimation>();
        navigationController = GetComponent<GenericNavmeshAgentController>();
        // Every arrival or Stop on the controller now calls PathComplete.
        navigationController._PathReached += PathComplete;

        base.Start();

        // Starts disabled; isEnabled(true) must be called before Activate runs.
        isEnabled(false);
    }

    public void isEnabled(bool toggle)
    {
        base.isEnabled(toggle);

        if (toggle)
        {
            StartCoroutine(Activate());
        }
        else
        {
            // We have to stop all coroutines because they are running even when it is disabled and
            // starts unloved processes when the script is reactivated.
            StopAllCoroutines();
            // Cleared so the next enable passes Activate's guard and restarts the coroutines
            // stopped above.
            activated = false;
        }
    }

    public void MoveToRandomPoint(Vector3 center = new Vector3(), bool scaleRange = false)
    {
        // A zero centre means none was given, so a real centre exactly at the world origin is also
        // replaced by pathingCenter.
        if (center == new Vector3())
        {
            center = pathingCenter.position;
        }

        Vector3 position = GetRandomPointAround(center, scaleRange);

        NavMeshHit hit = new NavMeshHit();
        // Snaps the random point to the nearest navmesh position within pathAroundRangeMax on area
        // mask 1; on failure the method returns and the current destination is kept.
        if (NavMesh.SamplePosition(position, out hit, pathAroundRangeMax, 1))
        {
            position = hit.position;
        }
        else
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("Chaser[MoveToRandomPoint]: Couldn't get nearest navmesh point at: " + position);
            }
            return;
        }

        if (Debug.isDebugBuild)
        {
            Debug.Log("Chaser[MoveToRandomPoint]: Moving to: " + position);
        }
        navigationController.SetDestination(position);
    }

    public void MoveToPlayer()
    {
        // Assure we're running
        if (navigationController.seeker.speed == walkSpeed)
        {
            navigationController.seeker.speed = runSpeed;
        }

        Vector3 position = player.transform.position;
        navigationController.SetDestination(position);
        // Logs about one call in ten, since ChasePlayer calls this every 0.2 s.
        if (Random.value > 0.9f && Debug.isDebugBuild)
        {
            Debug.Log("Chaser[Chase]: Moving directly to player at: " + position);
        }
    }

    void PathComplete()
    {
        // Arrival after RunAway ends the flee and clears caught, so the patrol check below can
        // pass.
        if (running)
        {
            caught = false;
            running = false;
        }

        if (!chasing && !caught && !stunned)
        {
            // Started by name so StartChasing can stop it.
            StartCoroutine("LookAroundAndPatrol");
        }
    }

    IEnumerator Activate()
    {
        // Guards against overlapping enables; the setup below runs once until isEnabled(false)
        // clears the flag.
        if (activated)
        {
            yield break;
        }

        activated = true;

        audioEngine.chaserbreath.Play(1, null);
        yield return new WaitForSeconds(2);
        audioEngine.chasermusic1.Play(0, null);
        audioEngine.chasermusic2.Play(0, null);
        StartCoroutine(FadeTrack(audioEngine.chasermusic1, 1));
        MoveToRandomPoint();
        StartCoroutine(DetectPlayer());
        StartCoroutine(StopStandingAround());
    }

    IEnumerator LookAroundAndPatrol()
    {
        SummonSlender();

        // Scan around
        audioEngine.chasergrunt.Play(1, null);
        animationController.anim.CrossFade("scan", 0.2f);
        yield return new WaitForSeconds(3);

        // Ignore this chunk of code if chasing
        if (chasing || caught || stunned)
        {
            yield break;
        }

        // Patrol stops short by stoppingDistance; StartChasing sets it to 0, so this restores it.
        navigationController.seeker.stoppingDistance = stoppingDistance;

        // Half the time a running player draws the patrol to a random point around the player
        // instead of around pathingCenter.
        if (Game.controller.isRunning() && Random.value > 0.5f)
        {
            // Isn't particularly interested. :)
            if (Debug.isDebugBuild)
            {
                Debug.Log("Chaser[Patrol]: Requesting path based on player center");
            }
            navigationController.seeker.speed = runSpeed;
            MoveToRandomPoint(player.transform.position);
        }
        else
        {
            // Not really sure where he is? :/
            if (Debug.isDebugBuild)
            {
                Debug.Log("Chaser[Patrol]: Requesting random path");
            }
            // Walks by default, with an even chance of running instead.
            navigationController.seeker.speed = walkSpeed;
            if (Random.value > 0.5f)
            {
                navigationController.seeker.speed = runSpeed;
            }
            MoveToRandomPoint();
        }
    }

    IEnumerator DetectPlayer()
    {
        // Counts half-second ticks without sight while chasing; the threshold is in the same
        // ticks, so minChaseTime*2 ticks equals minChaseTime seconds.
        int counter = 0;

        while (true)
        {
            // Looking
            if (!caught && !stunned)
            {
                // Basic detection
                bool aiCanSeePlayer = CanSeePlayer() || CanSensePlayer();

                // Actual detection code
                if (aiCanSeePlayer && !chasing)
                {
                    // The music fade-in happens once per chase; the flag is cleared again after
                    // the player is lost.
                    if (!playedChasingMusic)
                    {
                        playedChasingMusic = true;
                        StartCoroutine(FadeTrack(Game.audioEngine.chasermusic2, 1f));
                    }
                    StartChasing();

                    counter = 0;
                }
                else if (!aiCanSeePlayer && chasing && counter < Mathf.Lerp(minChaseTime * 2, maxChaseTime * 2, view.progress * 1f / view.necessaryprogress))
                {
                    counter++;
                }
                else if (!aiCanSeePlayer && chasing)
                {
                    if (Debug.isDebugBuild)
                    {
                        Debug.Log("Chaser[Chasing] Lost Player");
                    }

                    StopChasing();

                    // This 2 s wait also pauses detection, so the player can't be picked up again
                    // during it.
                    if (playedChasingMusic)
                    {
                        yield return new WaitForSeconds(2);
                        playedChasingMusic = false;
                        StartCoroutine(FadeTrack(audioEngine.chasermusic2, 0f));
                    }
                }
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    IEnumerator Stunned()
    {
        // Set before the first yield, so CheckIfStunned's loop ends on its next check and no
        // second stun starts.
        stunned = true;
        if (Debug.isDebugBuild)
        {
            Debug.Log("Chaser[Stunned] Ugh!");
        }

        if (chasing)
        {
            StopChasing();
        }

        audioEngine.chaserscream.Play(1, gameObject);
        animationController.PauseAutomaticAnimations(true);
        animationController.anim.CrossFade("stun_start", 0.05f);

        // Stop moving
        navigationController.seeker.Stop();

        if (!isHidden())
        {
            view.SpeedBurst();
        }

        yield return new WaitForSeconds(1.03f);

        // Each wait is followed by a caught check, so a catch during the stun ends the sequence
        // here.
        if (caught)
        {
            yield break;
        }

        animationController.anim.CrossFade("stun_loop");

        // The stun loop shortens with progress: progress 1 or less gives 6 s and progress 3 gives
        // 2 s; the upper clamp stops it dropping below 6/necessaryprogress.
        yield return new WaitForSeconds(6f / Mathf.Clamp(view.progress, 1, view.necessaryprogress));

        if (caught)
        {
            yield break;
        }

        animationController.anim.CrossFade("stun_end", 0.2f);

        yield return new WaitForSeconds(1f);

        if (caught)
        {
            yield break;
        }

        stunned = false;
        // caught is false after the checks above, so this resumes automatic animations.
        animationController.PauseAutomaticAnimations(caught);

        // If we can't see the player anymore, go away
        if (!CanSeePlayer() && !CanSensePlayer())
        {
            StartCoroutine("LookAroundAndPatrol");

            if (playedChasingMusic)
            {
                yield return new WaitForSeconds(2);
                StartCoroutine(FadeTrack(audioEngine.chasermusic2, 0f));
                playedChasingMusic = false;
            }
        }
    }

    IEnumerator CheckIfCatching()
    {
        // Keeps running during a stun, so a stunned chaser still catches a player within 6 units
        // who is unoccluded and less than 2 units higher or lower.
        while (chasing || (stunned && !caught))
        {
            if (!isOccluded() && Vector3.Distance(player.transform.position, transform.position) <= 6 && IsAtSameHeight())
            {
                CatchPlayer();
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator ChasePlayer()
    {
        while (chasing && !caught && !stunned)
        {
            // Re-targets the player's current position every 0.2 s.
            MoveToPlayer();

            yield return new WaitForSeconds(0.2f);
        }
    }

    IEnumerator CheckIfStunned()
    {
        while (chasing && !caught && !stunned)
        {
            if (isIlluminated())
            {
                // Started by name so CatchPlayer can stop it.
                StartCoroutine("Stunned");
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    public void CatchPlayer()
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("Chaser[Chasing] Caught Player");
        }

        // Ends any stun in progress so its later steps can't undo the catch.
        StopCoroutine("Stunned");
        stunned = false;
        caught = true;
        // Only clears chasing; ChasePlayer, CheckIfStunned and CheckIfCatching each end on their
        // next check.
        StopChasing();

        animationController.PauseAutomaticAnimations(true);
        animationController.anim.CrossFade("pounce_start");
    }

    public void StartChasing()
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("Chaser[Chasing] Chasing Player");
        }

        if (!isHidden())
        {
            gamegui.InitializeGUI("focus", 10, GUIManager.displayanimations.FADEINOUT, 1);
            view.SpeedBurst();
        }

        DismissSlender();

        // A zero stopping distance lets the agent close fully on the player; patrol sets it back.
        navigationController.seeker.stoppingDistance = 0;
        navigationController.seeker.speed = chaseSpeed;

        chasing = true;
        // Stops a patrol scan in progress so it can't issue a random destination over the chase.
        StopCoroutine("LookAroundAndPatrol");

        StartCoroutine("ChasePlayer");
        StartCoroutine("CheckIfStunned");
        StartCoroutine("CheckIfCatching");
    }

    public void StopChasing()
    {
        chasing = false;
    }

    public IEnumerator RunAway()
    {
        SummonSlender();

        running = true;
        animationController.PauseAutomaticAnimations(false);
        // running stays true until PathComplete fires on arrival.
        navigationController.SetDestination(GetNodeFarthestFrom(transform.position));

        while (true)
        {
            // The loop only waits until isOccluded() turns true and then exits; it doesn't change
            // the destination.
            if (isOccluded())
            {
                break;
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    Vector3 GetRandomPointAround(Vector3 position, bool scaleRange = false)
    {
        float floorHeight = bottomFloorHeight;

        float pathAroundMax = pathAroundRangeMax;
        float pathAroundMin = pathAroundRangeMin;

        if (Random.value > 0.7f)
        {
            floorHeight = topFloorHeight;
        }

        if (scaleRange)
        {
            // With scaleRange, progress 2 halves the band to 12.5–50 for the defaults.
            pathAroundMax /= view.progress;
            pathAroundMin /= view.progress;
        }

        Vector2 unitCircle = Random.insideUnitCircle.normalized;
        // x and z take separate random lengths along a unit direction, so the offset isn't on a
        // ring; for the defaults, (25, floor, 100) scaled by the direction is possible.
        Vector3 point = position + new Vector3(unitCircle.x * Random.Range(pathAroundMin, pathAroundMax), floorHeight, unitCircle.y * Random.Range(pathAroundMin, pathAroundMax));

        return point;
    }

    bool CanSensePlayer()
    {
        // Without sight, the player is sensed only while the flashlight is on or the player runs,
        // and only when isHidden() is false.
        if (!flashlight.isOn() && !controller.isRunning())
        {
            return false;
        }

        if (isHidden())
        {
            return false;
        }

        return true;
    }

    bool IsAtSameHeight()
    {
        // A vertical gap under 2 units, so a player on another floor directly above or below is
        // not caught.
        return Mathf.Abs(transform.position.y - player.transform.position.y) < 2;
    }

    void SummonSlender()
    {
        // Only after view.progress exceeds 2, and only if the other enemy isn't already enabled.
        if (!slender.enabled && view.progress > 2)
        {
            slender.isEnabled(true);
        }
    }

    void DismissSlender()
    {
        if (isHidden())
        {
            return;
        }

        if (slender.enabled)
        {
            if (!slender.isHidden())
            {
                // The glitch plays only when the dismissed enemy was visible.
                glitch.GlitchEffect(0.2f, 100f);
            }
            slender.isEnabled(false);
        }
    }

    // If the chaser hasn't moved since the last check, reset its state and make it patrol again
    // so it doesn't sit motionless in the middle of the hallway.
    IEnumerator StopStandingAround()
    {
        // Starts at zero so the first check just records the position; a reset needs two equal
        // samples 10 s apart.
        Vector3 position = Vector3.zero;

        while (true)
        {
            if (transform.position != position)
            {
                position = transform.position;
            }
            else
            {
                // Clears every state flag, including caught after a catch, then restarts patrol.
                caught = false;
                stunned = false;
                running = false;
                chasing = false;

                StartCoroutine("LookAroundAndPatrol");
                
                if (Debug.isDebugBuild)
                {
                    Debug.Log("Chaser: I need some motivation");
                }
            }

            yield return new WaitForSeconds(10);
        }
    }

    public bool IsRunning()
    {
        return running;
    }

    IEnumerator FadeTrack(ClipContainer clip, float volume)
    {
        yield return new WaitForSeconds(0.1f);

        // Snapshot of the music flag; a later toggle cancels this fade for chasermusic2, so the
        // newest request wins.
        bool state = playedChasingMusic;
        float startTime = Time.time;
        float startVal = clip.Volume();

        while (clip.Volume() != volume)
        {
            // This is a preensive check incase we get spammed with music enable/disable requests.
            if (clip == audioEngine.chasermusic2 && state !=playedChasingMusic)
            {
                yield break;
            }
            // Linear over 4 s from the starting volume; Lerp clamps its t, so after 4 s the target
            // volume is the value written each frame.
            clip.Volume(Mathf.Lerp(startVal, volume, ((Time.time - startTime) / 4)));
            yield return null;

        }
    }
}
