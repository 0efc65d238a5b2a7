// Stand-in for the vehicle physics asset's car controller: keeps the inputs and hands them to the wheels; no physics.
using UnityEngine;

public class CarControl : MonoBehaviour {
	public float motorInput;
	public float brakeInput;
	public float steerInput;
	public float handbrakeInput;
	public float maxSpeed = 40;
	public float steerMax = 35;
	public bool serviceMode;
	public bool cantControl;
	public CarWheel WheelFL;
	public CarWheel WheelFR;
	public CarWheel WheelRL;
	public CarWheel WheelRR;

	public float getSteerL() { return steerInput * steerMax; }
	public float getSteerR() { return steerInput * steerMax; }

	void Update() {
		foreach (CarWheel w in new CarWheel[] { WheelFL, WheelFR, WheelRL, WheelRR }) {
			if (!w) continue;
			w.motorInput = cantControl ? 0 : motorInput;
			w.brakeInput = cantControl ? 0 : brakeInput;
		}
	}
}
