/*
 * Gives the mission one star the first time a layer-8 collider enters, then deactivates itself.
 */
using UnityEngine;

public class rescueStar : MonoBehaviour {
	public RescueHicker myMission;
	public bool isDone = false;
	void OnTriggerEnter(Collider check)
	{
		if(check.gameObject.layer == 8 && !isDone)
		{
			myMission.addStar();
			isDone = true;
			
			gameObject.SetActive(false);
		}
	}	 
}
