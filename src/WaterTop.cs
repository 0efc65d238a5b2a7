/*
 * Fails the player's car when a layer-8 collider tagged TopWater enters this trigger, but only
 * during the mission step or step 5.
 */
using UnityEngine;

public class WaterTop : MonoBehaviour {
	private CarPhysics myCar;

	// Use this for initialization
	void Awake () {
		myCar = GameObject.Find("Player").GetComponent<CarPhysics>();
	}

	void OnTriggerEnter (Collider check) {
		if(Config.Step != Config.STEP_PLAYING_MISSION && Config.Step != 5){
			return;	
		}
		
		if(check.gameObject.layer == 8 && check.CompareTag("TopWater")){
			myCar.FailedWater();
		}
	}

}
