/*
 * Each frame after other updates, this object turns to face Target, either at once or by easing;
 * while Target is null nothing happens.
 */
using UnityEngine;

public class LookAtTargetController : MonoBehaviour {
	public Transform Target;
	public bool smooth = true;
	public float damping = 6.0f;
	
	void Start () {
	}

	void LateUpdate () {
        if (Target != null)
        {
            if (smooth)
            {
                // Look at and dampen the rotation
                var rotation = Quaternion.LookRotation(Target.position - transform.position);
                // Slerp by deltaTime * damping closes a share of the remaining angle each frame,
                // e.g. 0.1 at 60 fps with damping 6.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
            }
            else
            {
                // Just lookat
                transform.LookAt(Target);
            }
        }
    }
}
