/*
 * Computes a NavMeshPath with the agent's CalculatePath, or uses the destination as the only
 * waypoint when there is no agent. A coroutine then runs each physics step, turning the transform
 * toward the current waypoint and moving on to the next once within nextWaypointDistance. It
 * changes rotation only, never position. Passing the last waypoint, an invalid path or Stop all
 * lead to OnTargetReached, which stops the coroutine and raises _PathReached.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// This class makes the monster navigate according to the NavMesh
public class GenericPathingController : AIBaseScript
{
    public float speed = 100; // How fast the monster steps along the path
    public float turningSpeed = 5; // How quickly the monster turns
    public float nextWaypointDistance = 3; // How far should the next node be for it to be cleared

    int currentWaypoint = 0;

    public delegate void PathReachedEvent();
    public PathReachedEvent _PathReached;

    public NavMeshPath path;
    public Vector3[] waypoints;

    [HideInInspector]
    public NavMeshAgent seeker;

    bool busy = false;

    public bool isBusy()
    {
        return busy;
    }

    void Start()
    {
        seeker = GetComponent<NavMeshAgent>();
    }

    public void SetDestination(Vector3 destination)
    {
        busy = true;
        // Restarts from the first corner for every new request.
        currentWaypoint = 0;

        path = new NavMeshPath();

        if (seeker == null)
        {
            waypoints = new Vector3[] { destination };
        }
        else
        {
            seeker.CalculatePath(destination, path);
        }

        StopAllCoroutines();
        StartCoroutine(PathToDestination());
    }

    public void Stop()
    {
        OnTargetReached();
    }

    public void OnTargetReached()
    {
        StopAllCoroutines();

        busy = false;

        if (_PathReached != null)
        {
            _PathReached();
        }
    }

    IEnumerator PathToDestination()
    {
        while (path == null)
        {
            yield return null;
        }

        // An invalid path with an agent reports arrival at once, and the loop below then doesn't
        // run because its condition fails.
        if (seeker != null && path.status != NavMeshPathStatus.PathInvalid)
        {
            waypoints = path.corners;
        }
        else if (seeker != null)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("Generic Pathing - Invalid path");
            }
            OnTargetReached();
        }

        // With no agent the fresh path is never calculated, so seeker == null keeps the loop going
        // whatever its status.
        while (path.status != NavMeshPathStatus.PathInvalid || seeker == null)
        {
            if (currentWaypoint >= waypoints.Length)
            {
                if (Debug.isDebugBuild)
                {
                    Debug.Log("End Of Path Reached at: " + transform.position);
                }
                // OnTargetReached stops all coroutines, this one included, so the loop ends at the
                // next yield.
                OnTargetReached();
            }
            else
            {
                // Rotate towards node
                RotateTowards(waypoints[currentWaypoint]);

                // Check if we should start heading towards the next node
                if (Vector3.Distance(transform.position, waypoints[currentWaypoint]) < nextWaypointDistance)
                {
                    currentWaypoint++;
                }
            }

            yield return new WaitForFixedUpdate();
        }
    }

    public void RotateTowards(Vector3 position)
    {
        Vector3 normalizedPosition = (position - transform.position).normalized;
        // A zero direction means the transform is at the point, with nothing to face.
        if (normalizedPosition == Vector3.zero)
        {
            return;
        }

        Quaternion newRotation = transform.rotation;
        Quaternion targetRotation = Quaternion.LookRotation(normalizedPosition);

        // With turningSpeed 5 and a 0.02 s step, each call covers 0.1 of the remaining angle; the
        // Euler step then keeps only yaw so the body never tilts.
        newRotation = Quaternion.Slerp(newRotation, targetRotation, turningSpeed * Time.fixedDeltaTime);
        newRotation = Quaternion.Euler(new Vector3(0, newRotation.eulerAngles.y, 0));

        transform.rotation = newRotation;
    }
}
