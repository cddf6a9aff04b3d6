/*
 * Moves a CharacterController along a NavMeshPath computed by the agent, one corner at a time in
 * FixedUpdate, and picks the idle, walk or sprint animation from the resulting velocity. It moves
 * along its current facing and turns gradually toward the next corner, so tight corners become
 * arcs. Passing the last corner calls OnTargetReached, which clears the path and, unless chaser's
 * state is STUNNED, PEEKING or CAUGHT, idles and sets it to OPEN; an invalid path calls
 * chaser.Reset instead.
 */
using UnityEngine;

// This class makes the monster navigate according to the NavMesh
public class MoveWithAnimation : AIBaseScript
{
    public float speed = 100; // How fast the monster steps along the path
    public float turningSpeed = 5; // How quickly the monster turns
    public float nextWaypointDistance = 3; // How far should the next node be for it to be cleared

    public float sleepVelocity = 0.4f;
    public float animationSpeed = 1; // AI is already very fast so I do a mulitplication by this

    public NavMeshAgent seeker;

    public NavMeshPath path;
    int currentWaypoint = 0;

    [System.NonSerialized]
    public Animation anim;

    public Vector3 dir;

    float gravity = 0f;
    bool busy = false;

    void Awake()
    {
        base.Awake();

        seeker = GetComponent<NavMeshAgent>();
        anim = transform.FindChild("ChaserMesh").GetComponent<Animation>();

        if (anim != null)
        {
            anim.Play("idle2");
        }
    }

    public void SetDestination(Vector3 destination)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("path requested");
        }

        busy = true;

        // Starts at 1 because a NavMeshPath's first corner is the start position.
        currentWaypoint = 1;
        path = new NavMeshPath();
        seeker.CalculatePath(destination, path);
    }

    public bool isBusy()
    {
        return busy;
    }

    public void OnTargetReached()
    {
        path = null;
        busy = false;
        if (chaser != null && chaser.aistate != Chaser.aistates.STUNNED && chaser.aistate != Chaser.aistates.PEEKING && chaser.aistate != Chaser.aistates.CAUGHT)
        {
            anim.CrossFade("idle", 0.2f);
            chaser.SetState(Chaser.aistates.OPEN);
        }
    }

    void FixedUpdate()
    {
        if (path == null)
        {
            // We have no path, so abort
            return;
        }

        if (path.status == NavMeshPathStatus.PathInvalid)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("Chaser: Invalid path, resetting");
            }
            if (chaser != null)
            {
                chaser.Reset();
            }
            return;
        }

        if (currentWaypoint >= path.corners.Length)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("End Of Path Reached at: " + transform.position);
            }
            OnTargetReached();
            return;
        }

        // Direction to the next waypoint
        dir = (path.corners[currentWaypoint] - transform.position).normalized;
        // dir is used only for facing, so its length doesn't matter to the rotation.
        dir *= speed * Time.deltaTime;

        // Local var copy, its faster
        Vector3 tvelo;
        // Inside FixedUpdate Time.deltaTime is the fixed step, so speed 100 at 0.02 s moves 2
        // units per step.
        float tcal = speed * Time.deltaTime;
        // Downward speed builds by 9.81 per second each step while airborne and resets to 0 on the
        // ground; it is passed straight in as the y move.
        gravity -= 9.81f * Time.deltaTime;
        if (charcontroller.isGrounded)
        {
            gravity = 0f;
        }
        charcontroller.Move(new Vector3(transform.forward.x * tcal, gravity, transform.forward.z * tcal));
        RotateTowards(dir);

        // Check if we should start heading towards the next node
        if (Vector3.Distance(transform.position, path.corners[currentWaypoint]) < nextWaypointDistance)
        {
            currentWaypoint++;
        }

        tvelo = charcontroller.velocity;
        if (chaser == null)
        {
            return;
        }
        if (anim != null && chaser.aistate != Chaser.aistates.STUNNED && chaser.aistate != Chaser.aistates.PEEKING && chaser.aistate != Chaser.aistates.CAUGHT)
        {
            // Compares squared speed: sleepVelocity 0.4 idles at speed 0.4 or less (0.16 squared)
            // and sprints above a squared speed of 10 (0.4*25), about 3.16.
            if (tvelo.sqrMagnitude <= sleepVelocity * sleepVelocity)
            {
                anim.CrossFade("idle", 0.2f);
            }
            else if (tvelo.sqrMagnitude > sleepVelocity * 25)
            {
                anim.CrossFade("sprint", 0.2f);
                anim["sprint"].speed = 1 * animationSpeed;
            }
            else
            {
                anim.CrossFade("walk", 0.2f);
                // Walk playback scales with squared speed; speed 2 gives 4/3.5, about 1.14, times
                // animationSpeed.
                float tinsp = tvelo.sqrMagnitude / 3.5f;
                anim["walk"].speed = tinsp * animationSpeed;
            }
        }
    }

    public void RotateTowards(Vector3 dir)
    {
        Quaternion newRotation = transform.rotation;
        Quaternion targetRotation = Quaternion.LookRotation(dir);

        newRotation = Quaternion.Slerp(newRotation, targetRotation, turningSpeed * Time.fixedDeltaTime);

        Vector3 tempv = newRotation.eulerAngles;
        // Zeroing x and z keeps only yaw so the character stays upright.
        tempv.z = 0f;
        tempv.x = 0f;
        newRotation = Quaternion.Euler(tempv);
        transform.rotation = newRotation;
    }
}
