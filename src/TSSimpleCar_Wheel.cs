/*
 * Pushes the parent's Rigidbody up at the wheel's position, by a spring scaled by how far a
 * downward ray of suspensionLength is shortened by the floor, plus an AntiRollBarForce set from
 * outside.
 */
using UnityEngine;

public class TSSimpleCar_Wheel : MonoBehaviour
{
    public float suspensionLength = 0.5f;
    public float spring = 20000;
    public float compression;
    public float AntiRollBarForce;

    private Rigidbody body;

    void Start()
    {
        body = transform.parent.GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        // Compression: 0 with the wheel in the air, 1 with the spring fully in.
        RaycastHit hit;
        compression = 0;
        if (Physics.Raycast(transform.position, -transform.up, out hit, suspensionLength))
        {
            // For example, a hit at 0.4 with length 0.5 gives 0.2, or 4000 N.
            compression = 1 - hit.distance / suspensionLength;
        }
        body.AddForceAtPosition(transform.up * (compression * spring + AntiRollBarForce), transform.position);
    }
}
