/*
 * Fails the mission on the first layer-8 contact. Awake finds the Write component on "Main Camera"
 * and the ManageMission on "Missions". The failure sets the explanation text and calls
 * LostMission.
 */
using UnityEngine;

public class loseStunt : MonoBehaviour {

	 private ManageMission manageMission;
	 public bool losed = false;
	private Write myWrite;

	 void Awake()
	 {
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
	 }
	
	void OnTriggerEnter(Collider check)
	{
		if(check.gameObject.layer == 8&&(!losed))
		{
			missionFailed("You crashed");
			losed = true;

		}
	}
	
	private void missionFailed(string msg){

		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = msg;
		manageMission.LostMission();
	}

}
