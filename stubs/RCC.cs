// Stand-in for the car-physics asset (the RCC_* classes): its settings, the camera's target, the player
// car's damage from collisions, and AI cars that drive along their waypoints counting waypoints and laps.
using UnityEngine;

public class RCC_Settings
{
    public static RCC_Settings instance = new RCC_Settings();

    public enum ControllerType { Keyboard, Mobile }
    public enum BehaviorType { Simulator, Drift }

    public ControllerType controllerType;
    public BehaviorType behaviorType;
    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public static RCC_CarControllerV3 Instance;
    public static float carDamage;

    void Awake()
    {
        Instance = this;
    }

    void OnCollisionEnter(Collision collision)
    {
        carDamage += collision.relativeVelocity.magnitude;
    }
}

public class RCC_AICarController : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed;
    public float passRadius = 5;
    public int currentWaypoint;
    public int lap;

    void Update()
    {
        Vector3 target = waypoints[currentWaypoint].position;
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, target) < passRadius)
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

public class RCC_Demo : MonoBehaviour
{
}
