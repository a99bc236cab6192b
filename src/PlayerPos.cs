using UnityEngine;

/// <summary>
/// Counts the player car's progress along the track's waypoints the way the AI cars count theirs, so
/// the LS scripts can rank them: the waypoint it heads for and the laps it has finished.
/// </summary>
public class PlayerPos : MonoBehaviour
{
    public static PlayerPos Instance;
    public Transform[] waypoints;
    public float passRadius = 5;
    public int currentWaypoint;
    public int lap;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // Passing the last waypoint finishes a lap and heads for waypoint 0 again.
        if (Vector3.Distance(transform.position, waypoints[currentWaypoint].position) < passRadius)
        {
            currentWaypoint++;
            if (currentWaypoint == waypoints.Length)
            {
                currentWaypoint = 0;
                lap++;
            }
        }
    }
}
