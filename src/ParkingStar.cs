/*
 * A parking coin that disables itself and credits the parent ParkingMain whenever a layer 8
 * collider enters it.
 */
using UnityEngine;

public class ParkingStar : MonoBehaviour {

	private  ParkingMain myMission;
	
	// Use this for initialization
	void Start () {
		myMission = (ParkingMain)transform.parent.GetComponent(typeof(ParkingMain));	
	}
	

	void OnTriggerEnter (Collider check)
	{
		if(check.gameObject.layer == 8  ){
			// The coin is deactivated before the credit, so it is gone from the scene by the time
			// the score changes.
			gameObject.SetActive(false);
			myMission.getStar();
		}
	}	
}
