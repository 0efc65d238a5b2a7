/*
 * When a layer-8 collider enters, calls goInCar on the mission and deactivates itself.
 */
using UnityEngine;

public class closeZone : MonoBehaviour {
	public RescueHicker myMission;
	void OnTriggerEnter(Collider check)
	{
		if(check.gameObject.layer == 8)
		{
			myMission.goInCar();
			gameObject.SetActive(false);
		}
	}		 
}
