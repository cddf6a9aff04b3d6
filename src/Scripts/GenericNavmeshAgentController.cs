/*
 * Wraps a NavMeshAgent: SetDestination hands the target to the agent and restarts a per-frame
 * coroutine that watches for arrival, and OnTargetReached halts the agent and raises _PathReached.
 * While the agent crosses an off-mesh link, the watcher cuts its speed to a third and caches the
 * old speed to restore it. An immediate request instead moves the transform straight to the path's
 * last corner. Stop and arrival both go through OnTargetReached, so listeners fire for both.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// This class makes the monster navigate according to the NavMesh
public class GenericNavmeshAgentController : AIBaseScript
{
    public float speed = 3; // How fast the monster steps along the path
    public float turningSpeed = 5; // How quickly the monster turns
    public float nextWaypointDistance = 3; // How far should the next node be for it to be cleared

    public delegate void PathReachedEvent();
    public PathReachedEvent _PathReached;

    public NavMeshPath path;
    public Vector3[] waypoints;

    [HideInInspector]
    public NavMeshAgent seeker;

    bool busy = false;
    bool traversingOffMeshLink = false;
    private float speedCache;
    private bool immediatePathing = false;

    public bool isBusy()
    {
        return busy;
    }

    void Start()
    {
        seeker = GetComponent<NavMeshAgent>();
    }

    public void SetDestination(Vector3 destination, bool immediate = false)
    {
        immediatePathing = immediate;
        busy = true;
        seeker.SetDestination(destination);
        seeker.Resume();

        // Only one watcher runs, so a pending check for an earlier destination can't report
        // arrival for this one.
        StopAllCoroutines();
        StartCoroutine(PathToDestination());
    }

    public void Stop()
    {
        OnTargetReached();
    }

    public void OnTargetReached()
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("Generic Pathfinder[Pathing]: TargetReached");
        }

        immediatePathing = false;
        busy = false;
        // Restores the cached speed when stopped mid-link; otherwise the third speed would
        // persist.
        if (traversingOffMeshLink)
        {
            seeker.speed = speedCache;
        }
        traversingOffMeshLink = false;
        StopAllCoroutines();
        seeker.Stop();

        if (_PathReached != null)
        {
            _PathReached();
        }
    }

    IEnumerator PathToDestination()
    {
        while (true)
        {
            // Wait for agent to calculate path
            if (!seeker.pathPending)
            {
                // If we get instant pathing request, snap to location
                if (immediatePathing)
                {
                    seeker.Stop();
                    // Moves the transform straight to the last corner of the computed path.
                    transform.position = seeker.path.corners[seeker.path.corners.Length - 1];

                    OnTargetReached();
                    yield break;
                }

                if (seeker.isOnOffMeshLink && !traversingOffMeshLink)
                {
                    speedCache = seeker.speed;
                    // Example: speed 9 becomes 3 on the link.
                    seeker.speed = seeker.speed / 3;
                    traversingOffMeshLink = true;
                }
                else if (traversingOffMeshLink && !seeker.isOnOffMeshLink)
                {
                    seeker.speed = speedCache;
                    traversingOffMeshLink = false;
                }

                // An empty path counts as arrived; the clamp raises any stopping distance below
                // 0.5 to 0.5, so stoppingDistance 0 arrives within 0.5 units and 3 stays 3.
                if (seeker.path.corners.Length == 0 || Vector3.Distance(transform.position, seeker.path.corners[seeker.path.corners.Length - 1]) <= Mathf.Clamp(seeker.stoppingDistance, 0.5f, seeker.stoppingDistance))
                {
                    OnTargetReached();
                }
            }

            yield return null;
        }
    }
}
