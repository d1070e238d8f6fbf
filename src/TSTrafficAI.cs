using UnityEngine;

public class TSTrafficAI : MonoBehaviour
{
    public delegate void OnUpdateAIDelegate(float steering, float brake, float throttle, bool isUpSideDown);
    public delegate void UpdateCarSpeedDelegate(out float carSpeed);

    public OnUpdateAIDelegate OnUpdateAI;
    public UpdateCarSpeedDelegate UpdateCarSpeed;

    public Transform[] waypoints;
    public float maxSpeed = 1.5f;

    private int current;

    void FixedUpdate()
    {
        float speed;
        UpdateCarSpeed(out speed);

        // The next waypoint is taken once the current one is within a metre.
        Vector3 target = transform.InverseTransformPoint(waypoints[current].position);
        if (target.magnitude < 1)
        {
            current = (current + 1) % waypoints.Length;
            target = transform.InverseTransformPoint(waypoints[current].position);
        }

        // Steering -1..1: the side the waypoint lies on, in the driver's own axes.
        float steering = target.normalized.x;
        // Throttle below the top speed, brake above it.
        float throttle = speed < maxSpeed ? 1 : 0;
        float brake = speed > maxSpeed ? 1 : 0;
        OnUpdateAI(steering, brake, throttle, transform.up.y < 0);
    }
}
