/*
 * Calls inZone on the mission every time a layer-8 collider enters.
 */
using UnityEngine;

public class towingRope : MonoBehaviour {
	public TowingMission myMission;
	void OnTriggerEnter(Collider check)
	{
		if(check.gameObject.layer == 8)
		{
			myMission.inZone();
		}

	}		 
}
