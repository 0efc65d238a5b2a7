/*
 * Runs a towing mission: the HUD first points at the broken car. inZone detaches and renames that
 * car, points the HUD at the base, and from then on Update keeps the car 6 behind the player,
 * facing the same way. missionOK rates the stars collected, but only once the car is tied.
 */
using UnityEngine;

public class TowingMission : MonoBehaviour {
	
	private string Msg1 = "Go to a broken car";
	private string Msg2 = "Tow it to the base";
	public CarControl myCarControl;
	public GameObject myPlayer;
	private ManageMission manageMission;
	private Write myWrite;
	public GameObject brokenCar;
	public Transform myBase;
	public float starsCount;
	public bool tied = false;
	private bool finished = false;
	
	void  Awake (){
		Config.currentScore = 0;
		Config.winScore = "0";
		myPlayer = GameObject.Find("Player");
		myCarControl = myPlayer.GetComponent<CarControl>();
		myWrite = (Write) GameObject.Find("Main Camera").GetComponent(typeof(Write));
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
	}
	
	void  Start (){
		myWrite.ecrireTopLeft(Msg1,0,true);
		myWrite.changeBeacon(brokenCar.transform);
	}
	
	public void inZone (){
		// A second zone entry is ignored, so the rename and HUD change happen once.
		if(tied) return;
		tied = true;
		// Out of the mission prefab, ManageMission destroys it by this name.
		brokenCar.transform.parent = null;
		brokenCar.name = "ROPECAR";
		myWrite.ecrireTopLeft(Msg2,0,true);
		myWrite.changeBeacon(myBase);
	}
	
	public void addStar (){
		audio.Play();
		starsCount += 1;
		Config.currentScore += 1;
	}
	
	public void  missionOK (){
		if(finished==false){
			// Ignored unless a mission is playing and the car is tied; finished makes repeat calls
			// do nothing.
			if(Config.Step!=Config.STEP_PLAYING_MISSION || !tied)
				return;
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
			// changeTextFin reads winScore, so winScore must be set just before it.
			myWrite.changeTextFin();
			manageMission.WinMission();
			finished = true;
		}
	}
	
	void  Update (){
		//the rope : the broken car follows 6 behind the player
		if(tied){
			// A player at (0, 0, 10) facing +Z puts the broken car at (0, 0, 4).
			brokenCar.transform.position = myPlayer.transform.position - myPlayer.transform.forward*6;
			brokenCar.transform.rotation = myPlayer.transform.rotation;
		}
	}
}
