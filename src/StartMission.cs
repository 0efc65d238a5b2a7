using UnityEngine;

/// <summary>
/// A mission marker: the player's car entering it in free roam starts the mission.
/// </summary>
public class StartMission : MonoBehaviour {

	public int ID;
	public int nbMission;
	public Transform SpawnStart;
	public Transform ReSpawn;
	public GameObject[] HideObject_M;
	public float Speed_M;
	public float CamAngleY;

	void OnTriggerEnter(Collider check){
		if(check.gameObject.layer == 8 && Config.Step == Config.STEP_PLAYING_MISSION && Config.MissionStep == Config.STEP_INIT){
			GameObject.Find("Missions").GetComponent<ManageMission>().PreLaunchMission(this);
		}
	}
}
