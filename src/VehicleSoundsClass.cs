/*
 * Groups one vehicle's engine, skid, wheel-impact and collision clips with an engine-sound speed,
 * as a serializable block that Unity edits inside the component holding it.
 */
using UnityEngine;

[System.Serializable]
public class VehicleSoundsClass {
	[Space(5f)]
	[Tooltip("The audio referring to the sound of the engine must be associated here.")]
	public AudioClip engineSound;
	[Tooltip("The default sound that will be emitted when the vehicle slides or skates.")]
	public AudioClip skiddingSound;
	[Tooltip("The sound related to a collision in the wheel must be associated with this variable.")]
	public AudioClip wheelImpactSound;
	[Space(5f)]
	[Tooltip("Collision sounds should be associated with this list.")]
	public AudioClip[] collisionSounds;
	/// <summary>
	/// The Range attribute only limits the inspector slider to 1.5–6; values set from code are not
	/// clamped.
	/// </summary>
	[Range(1.5f,6f)]
	[Tooltip("This variable defines the speed of the engine sound.")]
	public float speedOfEngineSound = 3.5f;
}
