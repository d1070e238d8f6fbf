/*
 * Each physics step pushes two wheels equally and oppositely by their compression difference times
 * coefficient, e.g. 0.1 difference gives ±600.
 */
using UnityEngine;

public class TSAntiRollBar : MonoBehaviour {

    public TSSimpleCar_Wheel wheel1;
    public TSSimpleCar_Wheel wheel2;
    public float coefficient = 6000;
    
    private void FixedUpdate()
    {
        float force = (wheel1.compression - wheel2.compression) * coefficient;
        wheel1.AntiRollBarForce = force;
        wheel2.AntiRollBarForce = -force;
    }
}
