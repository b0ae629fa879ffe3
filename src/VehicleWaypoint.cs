using UnityEngine;

/// <summary>
///     A basic waypoint class that can be put on route points for driving AI.
/// </summary>
[DisallowMultipleComponent]
[AddComponentMenu("RVP/C#/AI/Vehicle Waypoint", 1)]
public class VehicleWaypoint : MonoBehaviour
{
    /// <summary>
    /// Null ends the route; the magenta gizmo line is drawn only when this is set.
    /// </summary>
    public VehicleWaypoint nextPoint;
    public float radius = 10;

    
    /// <summary>
    /// Stored as a fraction, so 0.5 means half of the vehicle's max speed.
    /// </summary>
    [Tooltip("Percentage of a vehicle's max speed to drive at")]
    [Range(0, 1)]
    public float speed = 1;

    /// <summary>
    /// Draws in the Scene view only, showing the reach radius and the link to the next point.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;

        Gizmos.DrawWireSphere(transform.position, radius);
        if (nextPoint)
        {
            Gizmos.color = Color.magenta;
            Gizmos.DrawLine(transform.position, nextPoint.transform.position);
        }
    }
}
