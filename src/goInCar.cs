/*
 * When a layer-8 collider enters, calls manIncar on the mission and deactivates itself.
 */
using UnityEngine;

public class goInCar : MonoBehaviour {
	public RescueHicker myMission;
	void OnTriggerEnter(Collider check)
	{
		if(check.gameObject.layer == 8)
		{
			myMission.manIncar();
			gameObject.SetActive(false);
		}
	}		 
}
