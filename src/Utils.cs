using UnityEngine;

public static class Utils {

	/// <summary>
	/// Index in Config.AllMissions of the mission with this Id, -1 when there is none.
	/// </summary>
	public static int MissionGetPosFromId(int id){
		for(int i=0;i<Config.AllMissions.Count;i++){
			if(Config.AllMissions[i].Id == id) return i;
		}
		return -1;
	}

	public static float DistanceFast(Vector3 a, Vector3 b){
		return (a - b).magnitude;
	}

	// -1 or 1 at random
	public static int nbRandomSens(){
		return Random.Range(0,2) * 2 - 1;
	}

	public static void Log(string text){
		Debug.Log(text);
	}
}
