/*
 * Controls a star-collecting course: Start resets the scores and shows the objective, each
 * collected star adds one to currentScore, and MissionOK turns that count into a star rating
 * before calling WinMission.
 */
using UnityEngine;

public class ParcoursMain : MonoBehaviour
{
	private Write myWrite;
	private ManageMission manageMission;
	public GameObject ActiveThisone;
	public Transform Airplane;
	
	private void Awake ()
	{
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		if(ActiveThisone)ActiveThisone.SetActive(true);
	}
	
	void Start ()
	{
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		myWrite.ecrireTopLeft("Go to the parking space" , 0, true);
	}
	
	public void MissionOK (){
		
		// More collected stars is better: at least star3 gives three stars and at least star2
		// gives two. For example, with star3 5 and star2 3, a count of 4 gives two.
		if(Config.currentScore >= Config.currentMISSION.star3 ) Config.winNbStar = 3;
		else if (Config.currentScore >= Config.currentMISSION.star2 ) Config.winNbStar = 2;
		else Config.winNbStar = 1;
		
		Config.winScore = Config.currentScore.ToString();
		manageMission.WinMission();
	}

	public void getStar ()
	{
		//Les sons de mission reussie (voit toutes les missions reussie a chaque fois)
		audio.Play();
		Config.currentScore ++;
	}	


}
