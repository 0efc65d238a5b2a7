/*
 * Calls its ParcoursMain's MissionOK when a layer-8 collider enters during play.
 */
using UnityEngine;

public class EndMissionParcours : MonoBehaviour {
	public ParcoursMain myMission;
	
	void OnTriggerEnter (Collider check) {
		if(check.gameObject.layer == 8 && Config.Step == Config.STEP_PLAYING_MISSION){
			myMission.MissionOK();
		}
	}
}
