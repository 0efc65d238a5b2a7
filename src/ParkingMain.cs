/*
 * Controls the parking mission: it resets the scores, shows the objective and turns the number of
 * collected coins into stars using the same thresholds as ParcoursMain.
 */
using UnityEngine;

public class ParkingMain : MonoBehaviour
{
	private Write myWrite;
	private ManageMission manageMission;
    private CarPhysics myPlayer;
	
	private void Awake ()
    {
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();

	}
	
	void Start ()
	{
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		myWrite.ecrireTopLeft("Follow your friend" , 0, true);
	}
	
	public void MissionOK (){
		
		// At least star3 coins gives three stars and at least star2 gives two; winScore shows the
		// raw coin count.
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
		//uniqu star coin parking object
		Config.currentScore ++;
	}	


}
