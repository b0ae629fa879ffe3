using UnityEngine;

/// <summary>
/// One wheel slot of VehicleWheelsClass.
/// </summary>
[System.Serializable]
public class WheelClass
{
    [Tooltip("The wheel collider must be associated with this variable")]
    public WheelCollider wheelCollider;
}
