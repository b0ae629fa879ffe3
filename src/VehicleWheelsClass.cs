/*
 * A serializable holder for a vehicle's four wheel references, one per corner, so the inspector
 * shows front and rear, left and right wheels together.
 */
using UnityEngine;

[System.Serializable]
public class VehicleWheelsClass {
	[Tooltip("The front right wheel collider must be associated with this variable")]
	public WheelClass rightFrontWheel;
	[Tooltip("The front left wheel collider must be associated with this variable")]
	public WheelClass leftFrontWheel;
	[Tooltip("The rear right wheel collider should be associated with this variable")]
	public WheelClass rightRearWheel;
	[Tooltip("The rear left wheel collider should be associated with this variable")]
	public WheelClass leftRearWheel;
}
