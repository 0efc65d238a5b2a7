/*
 * Runs a rescue mission. Awake resets the shared score, and Start points the HUD goal and beacon
 * at the hiker. goInCar makes her walk to the car, and manIncar switches the goal and beacon to
 * the safe place. missionOK then rates the stars collected and hands the win to ManageMission.
 */
using UnityEngine;

public class RescueHicker : MonoBehaviour {
	
	private string Msg1 = "Rescue the hiker";
	private string Msg2 = "Take her to a safe place";
	private ManageMission manageMission;
	private Write myWrite;
	public ManBrain hiker;
	public Transform safePlace;
	public float starsCount;
	public bool onBoard = false;
	private bool finished = false;
	
	void  Awake (){
		Config.currentScore = 0;
		Config.winScore = "0";
		myWrite = (Write) GameObject.Find("Main Camera").GetComponent(typeof(Write));
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
	}
	
	void  Start (){
		myWrite.ecrireTopLeft(Msg1,0,true);
		myWrite.changeBeacon(hiker.transform);
	}
	
	//closeZone : the car is near, she walks to it
	public void goInCar (){
		hiker.GoLadder();
	}
	
	//goInCar trigger : she is on board
	public void manIncar (){
		onBoard = true;
		myWrite.ecrireTopLeft(Msg2,0,true);
		myWrite.changeBeacon(safePlace);
	}
	
	public void addStar (){
		audio.Play();
		starsCount += 1;
		Config.currentScore += 1;
	}
	
	public void  missionOK (){
		if(finished==false){
			// Ignored unless a mission is playing and the hiker is aboard; the finished flag makes
			// any later call do nothing.
			if(Config.Step!=Config.STEP_PLAYING_MISSION || !onBoard)
				return;
			hiker.OutCopter();
			float sc = starsCount;
			// Exact matches only: with star3 5 and star2 3, five stars give 3, three give 2, and
			// four give 1.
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
			// changeTextFin builds the HUD line from winScore, so winScore must be set first.
			myWrite.changeTextFin();
			manageMission.WinMission();
			finished = true;
		}
	}
}
