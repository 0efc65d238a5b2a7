/*
 * Reports arrival to the linked CargoMission when a layer 8 collider enters this trigger.
 */
using UnityEngine;

public class EndMissionCargo : MonoBehaviour {
	public CargoMission myMission;
	
	void OnTriggerEnter (Collider check) {
		if(check.gameObject.layer == 8){
			myMission.missionOK();
		}
	}
}
