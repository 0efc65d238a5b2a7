/*
 * Runs a cargo delivery mission around a cargo object placed on the player's car. Awake resets the
 * score and places the cargo at a per-car offset under the player, and Start detaches it so it
 * stays at that world pose. throwBarrel counts lost barrels and fails the mission once none
 * remain. missionOK, called when the car reaches the end trigger, rates the delivery by the
 * barrels left and reports the win to ManageMission.
 */
using UnityEngine;

public class CargoMission : MonoBehaviour {
	
	private string Msg1 = "Deliver cargo";
	private string Msg2 = "go to the base";
	public CarControl myCarControl;
	public GameObject myPlayer;
	private ManageMission manageMission;
	private Write myWrite;
	public GameObject beacon1;
	public GameObject beacon2;
	public float starsCount;
	public GameObject cargo;
	public GameObject zone;
	public GameObject EndMission;
	private bool finished = false;
	public int wholeBarrels;
	public Vector3[] posCargo;
	public Vector3 positionCago;
	public bool losed = false;

	
	void  Awake (){
		Config.currentScore = 3;
		Config.winScore = "0";
		// Config.CAR indexes posCargo, so the array needs an entry for every car index.
		positionCago = posCargo[Config.CAR];
		myPlayer = GameObject.Find("Player");
		myCarControl = myPlayer.GetComponent<CarControl>();
		myWrite = (Write) GameObject.Find("Main Camera").GetComponent(typeof(Write));
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		// Parenting first makes the local pose relative to the player; Start unparents the cargo
		// afterwards.
		cargo.transform.parent = myPlayer.transform;
		cargo.transform.localPosition = positionCago;
		cargo.transform.localEulerAngles = new Vector3(0,90,0);
		cargo.transform.localScale = new Vector3(1.72f,1.72f,1.72f);
		cargo.SetActive(true);

	
	}
	
	void  Start (){
		myWrite.ecrireTopLeft(Msg1,0,true);
		cargo.transform.parent = null;
	}
	
	public void throwBarrel(){
		Config.currentScore -= 1;
		wholeBarrels-=1;
		// losed keeps the failure from being reported twice when more barrels are thrown after the
		// count reaches zero.
		if(wholeBarrels <= 0 && losed == false){
			missionFailed("You lost all cargo");
			losed = true;
			Destroy(cargo);
		}
		
	}
	
	public void addStar (){
		audio.Play();
		starsCount += 1;
		Config.currentScore += 1;
	}
	
	public void  missionOK (){
		if(finished==false){
			// Arrivals outside the playing step are ignored without setting finished, so a later
			// arrival can still win.
			if(Config.Step!=Config.STEP_PLAYING_MISSION)
				return;
			float sc = wholeBarrels;
			// Exact float comparison: with star3 = 5 and 5 barrels left the result is 3 stars; a
			// count matching neither threshold gives 1 star.
			if(sc == Config.currentMISSION.star3){
				Config.winNbStar = 3;
			}else{
				if(sc == Config.currentMISSION.star2){
					Config.winNbStar = 2;
				}else{
					Config.winNbStar = 1;
				}
			}
			Config.winScore = "" + sc;
			myWrite.changeTextFin();
			manageMission.WinMission();
			Destroy(cargo);
			finished = true;
		}
	}
	
	void  missionFailed (string msg){
		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = msg;
		manageMission.LostMission();
	}
	
	void  Update (){
		
	}
}
