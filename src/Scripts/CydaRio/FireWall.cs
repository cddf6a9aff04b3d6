/*
 * Builds an advancing wall of fire emission points between two marker objects. One second after
 * Start it places one point per unit along the line from the right marker toward the left, dropped
 * to the ground by a downward raycast. Then, every moveForwardTime seconds, it moves both markers
 * one unit toward their end markers and places a new row, repeating without end.
 */
using UnityEngine;

public class FireWall : MonoBehaviour
{
    public float moveForwardTime = 1f;

    private EffectTrackerBehaviour effectBehaviour;

    private Transform firewallLeft;
    private Transform firewallRight;
    private Transform firewallEndLeft;
    private Transform firewallEndRight;

    private float dist;
    private Vector3 dir;

    void Start()
    {
        effectBehaviour = GetComponent<EffectTrackerBehaviour>();
        firewallLeft = GameObject.Find("Firewall LeftPoint").transform;
        firewallRight = GameObject.Find("Firewall RightPoint").transform;

        firewallEndLeft = GameObject.Find("Firewall LeftEndPoint").transform;
        firewallEndRight = GameObject.Find("Firewall RightEndPoint").transform;

        // dist and dir are measured once here, and later rows reuse them even as the markers move.
        dist = Vector3.Distance(firewallLeft.position, firewallRight.position);

        dir = (firewallLeft.position - firewallRight.position).normalized;
        Invoke("GeneratePoints", 1f);
    }

    void GeneratePoints()
    {
        // The length is truncated, so a 10.7 unit gap gives 10 points at offsets 0 to 9.
        for (int i = 0; i < (int)dist; i++)
        {
            Vector3 point = firewallRight.position + (dir * i);
            RaycastHit hit = new RaycastHit();

            if (Physics.Raycast(point, Vector3.down, out hit))
                effectBehaviour.AddEmissionPoint(new Vector3(point.x, point.y - hit.distance, point.z), moveForwardTime);
            else
                effectBehaviour.AddEmissionPoint(point);
        }

        Invoke("MoveForward", moveForwardTime);
    }

    void MoveForward()
    {
        print("moving forward");
        firewallLeft.position = firewallLeft.position + (firewallEndLeft.position - firewallLeft.position).normalized;
        firewallRight.position = firewallRight.position + (firewallEndRight.position - firewallRight.position).normalized;
        GeneratePoints();
    }
}
