// Stand-in for the vehicle physics asset's wheel: inputs, tyre fields and slip read from its WheelCollider's ground contact.
using UnityEngine;

public class CarWheel : MonoBehaviour {
	public float motorInput;
	public float brakeInput;
	// tyre
	public float forwardPeakSlip = 0.5f;
	public float forwardMaxSlip = 1f;
	public float sidewaysPeakSlip = 0.5f;
	public float driftFactor = 1f;

	public WheelCollider getWheelCollider() { return GetComponent<WheelCollider>(); }

	// slip over the tyre's peak slip: 1 at the peak
	public float getForwardSlipRatio() {
		WheelHit hit;
		return getWheelCollider().GetGroundHit(out hit) ? hit.forwardSlip / forwardPeakSlip : 0;
	}
	public float getSidewaysSlipRatio() {
		WheelHit hit;
		return getWheelCollider().GetGroundHit(out hit) ? hit.sidewaysSlip / sidewaysPeakSlip : 0;
	}

	public float getForwardPeakSlip() { return forwardPeakSlip; }
	public float getForwardMaxSlip() { return forwardMaxSlip; }
	public float getDriftFactor() { return driftFactor; }
}
