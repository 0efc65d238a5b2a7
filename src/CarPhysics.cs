/*
 * Gives the car's signed forward speed, and through FailedWater sets the HUD's failure reason and
 * ends the current mission as lost.
 */
using UnityEngine;

public class CarPhysics : MonoBehaviour {

	// Forward speed in m/s, negative in reverse.
	public float Speed {
		get { return Vector3.Dot(rigidbody.velocity, transform.forward); }
	}

	public void FailedWater(){
		Write myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = "You fell into the water";
		GameObject.Find("Missions").GetComponent<ManageMission>().LostMission();
	}
}
