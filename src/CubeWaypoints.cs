/*
 * Moves the object toward a waypoint chosen at random and, once it comes within maxProximity,
 * picks another one, so it keeps wandering among the waypoints.
 */
using UnityEngine;

public class CubeWaypoints : MonoBehaviour {
    public Transform target;

    //object waypoints parameters
    public int currentWaypoint;
    public Transform[] waypoints;
    public int index;

    public int pathLength;
    private Transform myPosition;
    public float maxProximity = 0.5f;
    public float rotationSpeed = 2;
    public float moveSpeed = 2;

    private Vector3 velocity = Vector3.zero;

    void Awake()
    {
        // Keeps the transform in Awake so it is ready before Start picks the first target.
        myPosition = this.transform;
    }

    void Start()
    {
        //calculamos el siguiente punto en el recorrido
        NextWaypoint();
    }

    void Update()
    {
        //comprobamos la distancia al waypoint
        WaypointDetected();
    }

    void WaypointDetected()
    {
        // A target at distance 0.4 with maxProximity 0.5 counts as reached, and a new waypoint is
        // picked on that frame instead of moving.
        if (Vector3.Distance(target.position, myPosition.position) > maxProximity)
        {
            // Moves in a straight line by at most moveSpeed * deltaTime each frame and never goes
            // past the target.
            myPosition.position = Vector3.MoveTowards(transform.position,
                target.position, moveSpeed * Time.deltaTime);
        }
        else
        {
            NextWaypoint();
        }
    }

    void NextWaypoint()
    {
        // The integer overload excludes the upper bound, so any index from 0 to Length-1 can come
        // up, including the waypoint just reached; waypoints needs at least one entry.
        int randomTarget = Random.Range(0, waypoints.Length);
        target = waypoints[randomTarget];
    }
}
