using UnityEngine;

// This class makes the monster navigate according to the NavMesh
public class MoveInstantly : AIBaseScript
{
    public float speed = 100; // How fast the monster steps along the path
    public float nextWaypointDistance = 3; // How far should the next node be for it to be cleared

    NavMeshAgent seeker;

    public NavMeshPath path;
    int currentWaypoint = 0;

    float gravity = 0f;
    bool busy = false;

    void Start()
    {
        seeker = GetComponent<NavMeshAgent>();
    }

    /// <summary>
    /// Restarts from the first corner and reuses the existing path object when there is one.
    /// </summary>
    public void SetDestination(Vector3 destination)
    {
        currentWaypoint = 0;

        if (path == null)
        {
            path = new NavMeshPath();
        }
        seeker.CalculatePath(destination, path);
        busy = true;
    }

    public bool isBusy()
    {
        return busy;
    }

    public void Stop()
    {
        // With path null, FixedUpdate returns at once until SetDestination is called again.
        path = null;
        busy = false;
        charcontroller.Move(Vector3.zero);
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
                Debug.Log("Move Instantly - Invalid path");
            }
            // An invalid path is dropped and busy cleared, so callers polling isBusy see it as
            // finished.
            path = null;
            busy = false;
            return;
        }

        // The path ends once the index passes 90% of the corner count, truncated: 10 corners end
        // after all ten, but 20 corners end at index 19 without steering to the last one.
        if (currentWaypoint > Mathf.Clamp((int)(path.corners.Length * 0.9f), 0, int.MaxValue))
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("End Of Path Reached at: " + transform.position);
            }
            path = null;
            busy = false;
            // Only an object with this exact name reports completion to slender.
            if (name == "Testing Object")
            {
                slender.OnPathComplete();
            }
            return;
        }

        // Direction to the next waypoint
        Vector3 dir = (path.corners[currentWaypoint] - transform.position).normalized;
        // Scales the unit direction to a per-step distance: speed 100 at a 0.02 s fixed step moves
        // 2 units.
        dir *= speed * Time.fixedDeltaTime;

        // Vertical speed builds up while airborne and is zeroed whenever the controller reports
        // grounded.
        gravity -= 9.81f * Time.deltaTime;
        if (charcontroller.isGrounded)
        {
            gravity = 0f;
        }
        charcontroller.Move(new Vector3(dir.x, gravity, dir.z));

        // Check if we should start heading towards the next node
        if (Vector3.Distance(transform.position, path.corners[currentWaypoint]) < nextWaypointDistance)
        {
            currentWaypoint++;
        }
    }
}
