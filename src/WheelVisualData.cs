/*
 * A plain per-wheel record with no behaviour; lastSkidmark starts at -1, which
 * Skidmarks.AddSkidMark reads as the start of a new mark.
 */
using UnityEngine;

public class WheelVisualData
{
	public float colliderOffset;
	public float skidmarkOffset;
	public Vector3 wheelVelocity;
	public Vector3 groundSpeed;
	public float angularVelocity;
	public float lastSuspensionForce;
	public float suspensionStress;
	public float skidValue;
	public int lastSkidmark = -1;
	public float skidmarkTime;
	public float skidSmokeTime;
	public Vector3 skidSmokePos;
	public float skidSmokeIntensity;
}
