/*
 * Reports arrival to the linked RescueHicker when a layer 8 collider enters this trigger.
 */
using UnityEngine;

public class EndMissionNew : MonoBehaviour {
	public RescueHicker myMission;
	
	void OnTriggerEnter (Collider check) {
		if(check.gameObject.layer == 8){
			myMission.missionOK();
		}
	}
}
