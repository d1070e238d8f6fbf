using UnityEngine;

namespace UnitySampleAssets.Vehicles.Aeroplane
{
    public class HeliRotorController : MonoBehaviour
    {
        public float RotarSpeed;    // degrees a second

        void Update()
        {
            // Spins about the rotor's own up axis; the tail rotor is mounted on its side.
            transform.Rotate(0, RotarSpeed * Time.deltaTime, 0);
        }
    }
}
