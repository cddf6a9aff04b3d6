/*
 * Drives an enemy that patrols near the player, chases, flees, is stunned by a lined-up
 * flashlight, peeks from hiding and pounces. Each FixedUpdate, unless paused or view.lost is set,
 * StateManager picks a state from distance, light and line of sight, then StateLoop runs that
 * state's periodic action once aitimer passes aiactiontime. SetState does one-time entry work
 * (audio, nav speed, destination, animation) and primes aitimer so the new state acts on the same
 * tick. Reset moves the enemy to a node about maxrange from the player while isHidden() holds, and
 * isEnabled toggles the enemy and always ends with Reset.
 */
using UnityEngine;

public class Chaser : AIBaseScript
{
    public enum aistates
    {
        CHASING,
        ALERTED,
        PATROLLING,
        RUNNING,
        STUNNED,
        CAUGHT,
        WAITING,
        PEEKING,
        DOCILE,
        OPEN
    }

    /// <summary>
    /// MoveNear clamps patrol destinations to the box minx..maxx by minz..maxz in world x and z; y
    /// is not clamped.
    /// </summary>
    public float maxx = 280;
    public float minx = 130;
    public float maxz = 550;

    public float minz = 320;

    /// <summary>
    /// walkSpeed, runSpeed and chaseSpeed are the live values copied into nav.speed; StateManager
    /// switches them to the slowed_ set while lit and back to the default_ set while unlit.
    /// </summary>
    public float walkSpeed = 4;
    public float runSpeed = 6;
    public float chaseSpeed = 9;
    /// <summary>
    /// Multiplied by (progress + level) on every STUNNED entry, so it compounds: 100 becomes 300 at
    /// progress 2, level 1, then 900 on the next stun.
    /// </summary>
    public float stunCooldown = 100;
    public float slowed_walkSpeed = 3;

    public float slowed_runSpeed = 4;
    public float slowed_chaseSpeed = 6;
    /// <summary>
    /// Time.time of the last SetLastSeen call; StateManager compares it against a progress-based
    /// timeout.
    /// </summary>
    public float lastseentime;
    public float default_walkSpeed = 4;
    public float default_runSpeed = 6;

    public float default_chaseSpeed = 9;
    /// <summary>
    /// Period of StateLoop actions in FixedUpdate ticks, since aitimer rises by 1 per tick.
    /// </summary>
    public float aiactiontime = 550;
    public float stunnedtime = 1000;
    public float aitimer;
    public bool isVisible = true;

    [System.NonSerialized] public MoveWithAnimation nav;
    [System.NonSerialized] public Transform detector;
    public float dist;
    public aistates aistate;

    /// <summary>
    /// Seconds counted while within leashDistance during a chase; reaching maxchasetimer forces
    /// RUNNING.
    /// </summary>
    public float chasetimer;
    public float timeperobjective = 3.0f;
    public float maxchasetimer;
    /// <summary>
    /// Seconds counted while leashed; once past actOfGodDelay the enemy flees. Only Reset zeroes
    /// it.
    /// </summary>
    public float actOfGod;
    public float actOfGodDelay = 100;
    public float leashDistance = 50;
    /// <summary>
    /// Captured in Start so ToggleRenderer can put it back after swapping to transmat.
    /// </summary>
    private Material chasermat;
    private bool firstsaw;

    // Use this for initialization
    private void Start()
    {
        base.Start();
        // nav is needed before isEnabled below, which uses nav and calls Reset.
        nav = transform.GetComponent<MoveWithAnimation>();
        model = transform.GetComponentInChildren<SkinnedMeshRenderer>();
        chasermat = model.material;

        detector = transform.FindChild("Detector");
        // The grounded callback swaps the material and visibility flag.
        _OnGroundedEvent = ToggleRenderer;


        isEnabled(false);
        // aistate starts as CHASING, the enum's first value, so this call really switches to OPEN,
        // which has no entry case.
        SetState(aistates.OPEN);
    }

    private void OnEnable()
    {
        // OnEnable also runs before Start on first activation, so base.Start runs twice then.
        base.Start();
    }

    private void FixedUpdate()
    {
        if (!controls.isPaused() && !view.lost)
        {
            StateManager();
            StateLoop();
        }

        // The fall check runs even while paused; Reset only relocates when isHidden() is true.
        if (gameObject.transform.position.y < 0)
        {
            if (Debug.isDebugBuild) Debug.Log("Chaser Falling...");
            Reset();
        }
    }

    private void StateManager()
    {
        dist = Vector3.Distance(player.transform.position, transform.position);
        // Timeout is necessaryprogress * 20 / (progress + 1) seconds; with necessaryprogress 8 and
        // progress 3 that is 160 / 4 = 40. The first timeout enables slender, stops music and
        // refreshes lastseentime; a later one while slender is on calls Reset instead.
        if ((Time.time > lastseentime + ((view.necessaryprogress * 20) / (view.progress + 1))))
        {
            if (!slender.enabled)
            {
                slender.isEnabled(true);
                audioEngine.Music.Stop();
                SetLastSeen();
            }
            else
            {
                Reset();
            }
        }
        if (!isHidden() && slender.enabled) slender.isEnabled(false);

        // States in this list are not re-evaluated; the else branch only checks the catch radius.
        if (aistate != aistates.WAITING && aistate != aistates.DOCILE && aistate != aistates.RUNNING && aistate != aistates.STUNNED &&
            aistate != aistates.CAUGHT)
        {
            if (isIlluminated())
            {
                // Light stuns only when flashlight.isLined(); otherwise only the slowed speeds are
                // set, reaching nav.speed the next time a state assigns it.
                if (flashlight.isLined())
                {
                    SetState(aistates.STUNNED);
                }
                else
                {
                    walkSpeed = slowed_walkSpeed;
                    runSpeed = slowed_runSpeed;
                    chaseSpeed = slowed_chaseSpeed;
                }
            }
            else if (isHidden() && WillBeVisible() && aistate != aistates.PEEKING && aistate != aistates.OPEN)
            {
                SetState(aistates.PEEKING);
            }
            else
            {
                // Detection needs at least one of three sightings plus either distance under 30 or
                // the flashlight on.
                if (!isIlluminated() && (CanSeePlayer() || DetectorCanSeePlayer() || CanSeeFlashlight()) && (dist < 30 || flashlight.isOn()))
                {
                    // Catching needs direct sight within 6 units and less than 1 unit of height
                    // difference.
                    if (CanSeePlayer() && dist <= 6 &&
                        Mathf.Abs(transform.position.y - player.transform.position.y) < 1.0f)
                    {
                        SetState(aistates.CAUGHT);
                    }
                    else
                    {
                        BeginChase();
                    }
                }
                else
                {
                    // A running player alerts the enemy from anywhere; otherwise ALERTED persists
                    // until detection or another state replaces it.
                    if (controller.isRunning())
                    {
                        SetState(aistates.ALERTED);
                        chasetimer = 0;
                        UpdateChaseMaxTimer();
                    }
                    else if (aistate != aistates.ALERTED)
                        SetState(aistates.PATROLLING);
                }
            }

            if (!isIlluminated())
            {
                walkSpeed = default_walkSpeed;
                runSpeed = default_runSpeed;
                chaseSpeed = default_chaseSpeed;
            }
        }
        else
        {
            // Locked states use a wider catch radius of 8. Setting aitimer to aiactiontime makes
            // StateLoop, which runs next, fire these states' cases every tick.
            if (dist <= 8
                && Mathf.Abs(transform.position.y - player.transform.position.y) < 1.0f && aistate != aistates.RUNNING && aistate != aistates.CAUGHT)
            {
                SetState(aistates.CAUGHT);
            }
            aitimer = aiactiontime;
        }
    }

    public void SetState(aistates state)
    {
        // Repeat calls are ignored, so entry effects run once per change; the log prints the
        // previous state.
        if (state == aistate) return;
        if (Debug.isDebugBuild) Debug.Log("Chaser - State is: " + aistate);
        aistate = state;

        // StateLoop's increment then pushes aitimer past the threshold, so the new state's loop
        // action runs on the same tick.
        aitimer = aiactiontime;
        switch (aistate)
        {
            case aistates.PATROLLING:
                if (!audioEngine.chasermusic1.isPlaying())
                    audioEngine.chasermusic1.Play();
                break;

            case aistates.CHASING:
                gamegui.InitializeGUI("focus", 10, GUIManager.displayanimations.FADEINOUT, 1);
                if (Debug.isDebugBuild) Debug.Log("Chaser - I'm on your tail");
                if (audioEngine.music1.isPlaying() && audioEngine.music2.isPlaying() && audioEngine.music3.isPlaying() &&
                    audioEngine.music4.isPlaying())
                    view.ProgressChange(99, 99);
                audioEngine.chaserchase.Play(1.0f, gameObject);
                nav.speed = chaseSpeed;
                nav.SetDestination(player.transform.position);
                break;

            case aistates.ALERTED:
                if (Debug.isDebugBuild) Debug.Log("Chaser - I'm alerted to your location");
                audioEngine.chaserchase.Play(1.0f, gameObject);
                nav.speed = runSpeed;
                // Random.Range(0, 20) is the integer overload (0 to 19), so outside hardcore the
                // target is offset at most 19 units per axis.
                if (!GameManager.isHardcore())
                {
                    Vector2 deviation = Random.insideUnitCircle;
                    Vector3 movepos = player.transform.position + new Vector3(deviation.x*Random.Range(0, 20), 0,
                                                                               deviation.y*Random.Range(0, 20));
                    nav.SetDestination(movepos);
                }
                else
                {
                    nav.SetDestination(player.transform.position);
                }

                break;

            case aistates.RUNNING:
                if (Debug.isDebugBuild) Debug.Log("Chaser - Run away!");
                audioEngine.chasergrunt.Play(1.0f, gameObject);
                nav.speed = chaseSpeed;
                nav.SetDestination(GetNodeFarthestFrom(player.transform.position));
                break;

            case aistates.STUNNED:
                if (Debug.isDebugBuild) Debug.Log("Chaser - Stunned!");
                if (!audioEngine.chasermusic2.isPlaying())
                    audioEngine.chasermusic2.Play();
                // stunnedtime is zeroed so the stun duration in StateLoop counts from entry.
                stunCooldown = stunCooldown*(view.progress + view.level);
                stunnedtime = 0;
                audioEngine.chaserscream.Play(1.0f, gameObject);
                nav.anim.CrossFade("stun_start", 0.05f);
                nav.SetDestination(transform.position);

                break;

            case aistates.CAUGHT:
                if (Debug.isDebugBuild) Debug.Log("Chaser - Gotcha!");
                if (!audioEngine.chasermusic2.isPlaying())
                    audioEngine.chasermusic2.Play();
                lookAtPlayer();
                nav.anim.CrossFade("pounce_start");
                break;

            case aistates.WAITING:
                nav.SetDestination(transform.position);
                if (Debug.isDebugBuild) Debug.Log("Chaser - Waiting For you to make a move");
                firstsaw = true;
                audioEngine.chasermusic1.Play();
                break;

            case aistates.PEEKING:
                if (Debug.isDebugBuild) Debug.Log("Chaser - I'm watching you");
                nav.anim.CrossFade("peek_left_loop", 0.2f);
                audioEngine.chaserbreath.Play(1.0f, gameObject);
                nav.SetDestination(transform.position);

                break;
        }
    }

    /// <summary>
    /// Called every CHASING tick while not hidden. Within leashDistance both timers grow by the
    /// fixed step, and past actOfGodDelay the enemy flees; after progress 4 there is also a 2%
    /// chance of Reset first. Outside the leash the timers freeze, but chasetimer reaching
    /// maxchasetimer still forces RUNNING.
    /// </summary>
    private void StopChasePotential()
    {
        UpdateChaseMaxTimer();
        if (dist < leashDistance)
        {
            if (actOfGod > actOfGodDelay)
            {
                if (view.progress > 4 && Random.value > 0.98)
                {
                    print("Random Reset");
                    Reset();
                }
                SetState(aistates.RUNNING);
            }
            chasetimer += Time.fixedDeltaTime;
            actOfGod += Time.fixedDeltaTime;
        }
        if (chasetimer >= maxchasetimer)
        {
            print("Leash Reset");
            SetState(aistates.RUNNING);
        }
    }

    private void StateLoop()
    {
        // Both counters are in ticks, not seconds.
        aitimer++;
        stunnedtime++;

        if (aitimer > aiactiontime)
        {
            aitimer = 0;
            switch (aistate)
            {
                case aistates.PATROLLING:
                    bool forcedMovement = false;

                    if (Random.value > 0.75f) audioEngine.chaserbreath.Play(1.0f, gameObject);
                    // Beyond maxrange it runs straight to the player, and aitimer = -3 *
                    // aiactiontime delays the next patrol action by over four periods (more than
                    // 2200 ticks at 550).
                    if (dist > view.maxrange)
                    {
                        if (Debug.isDebugBuild) Debug.Log("Chaser - Moving directly to the player");
                        forcedMovement = true;
                        nav.speed = runSpeed;
                        nav.SetDestination(player.transform.position);
                        aitimer = -aiactiontime*3;
                    }
                    // Two separate rolls give 60% move near the player, 36% (0.4 * 0.9) near
                    // itself and 4% rest.
                    if (!nav.isBusy() && !forcedMovement)
                    {
                        if (Random.value > 0.4)
                        {
                            if (Debug.isDebugBuild) Debug.Log("Chaser - Moving relative to player");
                            nav.speed = walkSpeed;
                            MoveNear(player.transform.position);
                        }
                        else if (Random.value > 0.1)
                        {
                            if (Debug.isDebugBuild) Debug.Log("Chaser - Moving relative to self");
                            nav.speed = walkSpeed;
                            MoveNear(transform.position);
                        }
                        else
                        {
                            if (Debug.isDebugBuild) Debug.Log("Chaser - Taking a break");
                            nav.SetDestination(transform.position);
                            // Resting sets aitimer so the next action comes about 100 ticks later.
                            aitimer = aiactiontime - 100;
                        }
                    }
                    break;

                case aistates.CHASING:
                    if (dist <= 10f)
                    {
                        lookAtPlayer();
                    }
                    // Keeps the chase acting every tick; lastseentime is refreshed even when
                    // hidden.
                    aitimer = aiactiontime;
                    if (!isHidden())
                    {
                        nav.SetDestination(player.transform.position);
                        if (!audioEngine.chasermusic2.isPlaying())
                            audioEngine.chasermusic2.Play();
                        StopChasePotential();
                        view.SpeedBurst();
                    }
                    SetLastSeen();
                    break;

                case aistates.ALERTED:
                    if (!isHidden())
                    {
                        view.SpeedBurst();
                    }
                    break;

                // Once hidden after fleeing, the player limps, HurtPlayer repeats every 0.2 s and
                // EnableSlender is scheduled. With timeshurt 2 and progress 4 the clamp gives 14,
                // so the delay is drawn from Random.Range(0, 6).
                case aistates.RUNNING:
                    SetLastSeen();
                    if (isHidden())
                    {
                        controller.ToggleLimp(true);
                        InvokeRepeating("HurtPlayer", 0, 0.2f);
                        Invoke("EnableSlender", Random.Range(0, 20 - Mathf.Clamp(view.timeshurt + view.progress*3, 0, 20)));
                        chaser.isEnabled(false);
                    }

                    break;

                case aistates.STUNNED:
                    lookAtPlayer();
                    if (!isHidden())
                    {
                        view.SpeedBurst();
                    }
                    // A stun first waits for stun_start, then starts stun_loop and zeroes
                    // stunnedtime; stun_end plays after aiactiontime / (progress + level) ticks,
                    // e.g. 550 / 5 = 110, and OPEN follows 0.2 s later.
                    if (!nav.anim.IsPlaying("stun_start") && !nav.anim.IsPlaying("stun_loop"))
                    {
                        stunnedtime = 0;
                        nav.anim.CrossFade("stun_loop");
                    }
                    else if (!nav.anim.IsPlaying("stun_end") && stunnedtime > aiactiontime/(view.progress + view.level))
                    {
                        stunnedtime = 0;
                        nav.anim.CrossFade("stun_end", 0.2f);
                        Invoke("ResetState", 0.2f);
                    }
                    break;

                case aistates.CAUGHT:
                    // Drains 0.2 sanity per tick only while above 90, so it settles near 90.
                    if (view.Sanity > 90)
                        view.Sanity -= 0.2f;
                    break;

                case aistates.WAITING:
                    lookAtPlayer();
                    // Entering WAITING sets firstsaw, so the next tick either stuns if lit or
                    // starts a chase.
                    if (firstsaw && isIlluminated())
                    {
                        SetState(aistates.STUNNED);
                    }
                    else if ((firstsaw && !isIlluminated()) || Vector3.Distance(player.transform.position, transform.position) < 5)
                    {
                        if (Debug.isDebugBuild) Debug.Log("Chaser - Looked away! Wrong Move!");
                        BeginChase();
                    }
                    break;

                case aistates.PEEKING:
                    // The peek ends when the enemy won't be visible and the player shines light or
                    // runs, or when it will be visible and the flashlight is off.
                    if ((!WillBeVisible() && (flashlight.isOn() || controller.isRunning()))
                        || (WillBeVisible() && !flashlight.isOn()))
                    {
                        nav.anim.CrossFade("peek_left_end", 0.2f);
                        Invoke("ResetState", 0.2f);
                    }
                    SetLastSeen();
                    break;
            }
        }
    }

    private void ResetState()
    {
        // OPEN is not in StateManager's locked list, so the next tick picks a fresh state.
        SetState(aistates.OPEN);
    }

    private void SetLastSeen()
    {
        lastseentime = Time.time;
    }

    /// <summary>
    /// Seconds since lastseentime.
    /// </summary>
    private float LastSeen()
    {
        return Time.time - lastseentime;
    }

    private void MoveNear(Vector3 target)
    {
        // Direction is unit length but each axis gets its own distance, so targets fall in a
        // square-ish ring rather than a circle; with minrange 30 and maxrange 90 each axis gets 10
        // to 30 units times the direction component.
        Vector2 deviation = Random.insideUnitCircle.normalized;
        Vector3 movepos = target + new Vector3(deviation.x*Random.Range(view.minrange/3, view.maxrange/3), 0,
                                               deviation.y*Random.Range(view.minrange/3, view.maxrange/3));

        movepos = new Vector3(Mathf.Clamp(movepos.x, minx, maxx), movepos.y, Mathf.Clamp(movepos.z, minz, maxz));
        if (Debug.isDebugBuild) Debug.Log("Chaser - movepos:" + movepos + "player position is: " + player.transform.position);

        nav.SetDestination(movepos);
    }

    private bool WillBeVisible()
    {
        // Needs the mesh rendered by some camera and the detector ray reaching the player.
        if (model.isVisible)
        {
            if (DetectorCanSeePlayer())
                return true;
        }
        return false;
    }

    private bool DetectorCanSeePlayer()
    {
        RaycastHit hit = new RaycastHit();
        // A 50-unit ray from the Detector child toward the player counts only if the first
        // collider hit is named "FPS".
        if (Physics.Raycast(detector.position, player.transform.position - detector.position, out hit, 50))
        {
            if (hit.collider.name == "FPS")
            {
                return true;
            }
        }
        return false;
    }

    private bool CanSeePlayer()
    {
        // Combines the base overload's check with the detector ray.
        if (CanSeePlayer(true))
            return true;
        if (DetectorCanSeePlayer())
            return true;

        return false;
    }

    private bool CanSeeFlashlight()
    {
        RaycastHit hit = new RaycastHit();

        // Casts from the player along this enemy's forward axis, moves tos to the hit point, then
        // checks that a ray from the enemy to that point hits tos's collider first.
        if (Physics.Raycast(player.transform.position, transform.forward, out hit))
        {
            tos.transform.position = hit.point;
            RaycastHit hit2 = new RaycastHit();

            if (Physics.Raycast(transform.position, tos.transform.position - transform.position, out hit2))
            {
                if (hit2.collider.gameObject == tos.gameObject)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private void HurtPlayer()
    {
        // Once view.Hurt reaches zero, CancelInvoke() stops every pending Invoke on this
        // behaviour, including this repeat and any pending EnableSlender, then schedules
        // re-enabling after 10 to 24 seconds (integer Random.Range).
        if (view.Hurt <= 0)
        {
            CancelInvoke();
            Invoke("EnableAfterHurt", Random.Range(10, 25));
        }
    }

    private void EnableAfterHurt()
    {
        Reset();
        isEnabled(true);
    }

    private void EnableSlender()
    {
        // Gives slender a 25% chance.
        if (Random.value > 0.75f)
            slender.isEnabled(true);
    }

    /// <summary>
    /// Runs as the grounded callback. Showing restores the material and writes OPEN directly,
    /// bypassing SetState's entry work and aitimer reset, except while WAITING; hiding swaps in
    /// transmat.
    /// </summary>
    private void ToggleRenderer(bool toggle)
    {
        if (toggle)
        {
            model.material = chasermat;
            if (aistate != aistates.WAITING)
            {
                aistate = aistates.OPEN;
            }
        }
        else
        {
            model.material = transmat;
        }
        isVisible = toggle;
    }

    public void Reset()
    {
        //Turn off, drop to ground, turn back on
        if (isHidden())
        {
            // The seeker is off while the position is assigned directly and back on before
            // grounding.
            nav.seeker.enabled = false;
            Vector3 pos = new Vector3();
            Vector3 deviation = Random.insideUnitCircle.normalized;
            // The normalized direction puts the point exactly maxrange from the player
            // horizontally before snapping to the nearest node and lifting it 2 units.
            pos = player.transform.position + new Vector3(deviation.x*view.maxrange, 0, deviation.y*view.maxrange);
            Vector3 newpos = GetNodeNear(pos) + new Vector3(0, 2, 0);
            if (Debug.isDebugBuild)
                Debug.Log("Getting Node Position (" + pos.x + "," + pos.y + "," + pos.z + ") : -> New position: " + newpos);
            transform.position = newpos;
            chasetimer = 0;
            actOfGod = 0;
            nav.seeker.enabled = true;
            // Grounding starts only if isHidden() still holds at the new spot.
            if (isHidden())
            {
                StartCoroutine(Ground(0.01f));
            }
            else
            {
                Reset();
            }
        }
    }

    /// <summary>
    /// Stops any animation, toggles nav and refreshes lastseentime so the slender timeout restarts,
    /// then always calls Reset.
    /// </summary>
    public void isEnabled(bool toggle)
    {
        if (toggle)
        {
            audioEngine.chaserbreath.Play(1.0f, chaser.gameObject);
        }
        if (nav.anim != null)
            nav.anim.Stop();
        nav.enabled = toggle;
        SetLastSeen();
        base.isEnabled(toggle);
        Reset();
    }

    /// <summary>
    /// When already CHASING, SetState does nothing but chasetimer still resets; StateManager calls
    /// this on every tick the player is detected.
    /// </summary>
    public void BeginChase()
    {
        SetState(aistates.CHASING);
        chasetimer = 0;
        UpdateChaseMaxTimer();
    }

    public void UpdateChaseMaxTimer()
    {
        // With timeperobjective 3 and necessaryprogress 8 the chase is capped at 24 seconds.
        maxchasetimer = timeperobjective*view.necessaryprogress;
    }
}
