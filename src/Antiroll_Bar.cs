/*
 * Resists body roll on one axle. Each physics step it measures how far each wheel's suspension is
 * extended, then uses the rigidbody on this GameObject to push one wheel's side up and the other's
 * down, in proportion to the difference.
 */
using UnityEngine;

[System.Serializable]
public class Antiroll_Bar : MonoBehaviour
{
    public WheelCollider WheelL;
    public WheelCollider WheelR;
    public float AntiRoll = 5000;
    public virtual void Update()
    {
    }

    public virtual void FixedUpdate()
    {
        WheelHit hit = new WheelHit();
        // Travel runs from 0 (fully compressed) to 1 (fully extended). A wheel off the ground
        // keeps 1 and receives no force below.
        float travelL = 1.0f;
        float travelR = 1.0f;
        bool groundedL = WheelL.GetGroundHit(out hit);
        if (groundedL)
            travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
        bool groundedR = WheelR.GetGroundHit(out hit);
        if (groundedR)
            travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
        // Example: travelL 0.2, travelR 0.6 and AntiRoll 5000 give -2000, so the left side is
        // pushed up by 2000 and the right side down by 2000.
        float antiRollForce = (travelL - travelR) * AntiRoll;
        if (groundedL)
            rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce, WheelL.transform.position);
        if (groundedR)
            rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce, WheelR.transform.position);
    }
}
