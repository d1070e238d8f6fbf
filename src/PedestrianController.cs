using UnityEngine;

public class PedestrianController : MonoBehaviour {

    protected Animator animator;

    private float speed;
    public float direction;

    private Locomotion locomotion;

    private Rigidbody body;

    // Use this for initialization
    void Start ()
    {
        body = GetComponent<Rigidbody>();
        animator = GetComponent<Animator>();

        locomotion = new Locomotion(animator);

        TSTrafficAI ai = GetComponent<TSTrafficAI>();
        // The traffic AI drives this walker through these delegates instead of wheel physics.
        ai.OnUpdateAI = OnAIUpdate;
        ai.UpdateCarSpeed = UpdateSpeed;
    }

    void UpdateSpeed(out float carSpeed)
    {
        // The speed along the walker's own forward axis.
        carSpeed = (Quaternion.Inverse(transform.rotation) * body.velocity).z;
    }

    void OnAIUpdate(float steering, float brake, float throttle, bool isUpSideDown)
    {
        // Walk speed is throttle minus brake, kept within 0..1.
        speed = Mathf.Clamp01(throttle - brake);
        direction = steering;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (animator)
        {
            //if the rigidbodyconstrains not changed the physics system will make them warked abnormal
            if (body.constraints != (RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ))
            {
                // Rotation constraints are put back every frame if anything changes them.
                body.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
            }

            // Steering of ±1 becomes a ±45 turn value for the animator.
            locomotion.Do(speed, 45 * direction);
        }
    }
}
