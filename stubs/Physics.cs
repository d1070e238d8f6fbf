// Stand-in for Unity's physics, Animator and AudioSource (UnityEngine): rigidbodies and rays over a flat
// floor at y = 0. It has no shapes: the host sends the other contacts.
using System.Collections.Generic;

namespace UnityEngine
{
    [System.Flags]
    public enum RigidbodyConstraints
    {
        FreezeRotationX = 1, FreezeRotationY = 2, FreezeRotationZ = 4
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float angularDrag = 0.05f;
        public RigidbodyConstraints constraints;
        private Vector3 force, torque;
        private bool touching;

        public void AddRelativeForce(Vector3 f)
        {
            force += transform.rotation * f;
        }

        public void AddRelativeTorque(float x, float y, float z)
        {
            torque += transform.rotation * new Vector3(x, y, z);
        }

        public void AddForceAtPosition(Vector3 f, Vector3 position)
        {
            force += f;
            torque += Vector3.Cross(position - transform.position, f);
        }

        // One physics step; the body's mass stands for its inertia about every axis.
        internal void Step(float dt)
        {
            if (useGravity)
            {
                velocity.y -= 9.81f * dt;
            }
            velocity += force / mass * dt;
            angularVelocity += torque / mass * dt;
            angularVelocity *= Mathf.Max(0, 1 - angularDrag * dt);
            force = torque = Vector3.zero;
            if ((constraints & RigidbodyConstraints.FreezeRotationX) != 0) angularVelocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationY) != 0) angularVelocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationZ) != 0) angularVelocity.z = 0;

            transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * 180 / (float)System.Math.PI, angularVelocity) * transform.rotation;
            Vector3 p = transform.position + velocity * dt;
            bool onFloor = p.y <= 0;
            if (onFloor)
            {
                p.y = 0;
                velocity.y = Mathf.Max(0, velocity.y);
            }
            transform.position = p;
            if (onFloor != touching)
            {
                touching = onFloor;
                // Only the floor's enter and exit reach this body's scripts; Unity also sends
                // OnCollisionStay each step and tells the other object too.
                gameObject.SendMessage(onFloor ? "OnCollisionEnter" : "OnCollisionExit", new Collision(Physics.floor));
            }
        }
    }

    // Only its object is read: the host sends trigger contacts.
    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;

        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public static class Physics
    {
        // The floor at y = 0.
        internal static GameObject floor;

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            float down = -direction.normalized.y;
            hitInfo = new RaycastHit { distance = origin.y / down };
            return origin.y >= 0 && down > 0 && hitInfo.distance <= maxDistance;
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            // Any name is stored here, unlike Unity, where a parameter the controller lacks only
            // logs a warning and nothing is kept.
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float v;
            floats.TryGetValue(name, out v);
            return v;
        }
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
    }
}
