/*
 * Runs a timed rescue: a countdown starting at opt1 seconds runs while the player drives to the
 * Beacon. Reaching it slowly enough wins, and the remaining time becomes the score. Update
 * publishes the remaining time to winScore and a scaled distance to currentScore each frame.
 */
using UnityEngine;

public class RescueMain : MonoBehaviour
{
	private float mytime;
	public bool isFinnished;
	private Write myWrite;
	public Transform Beacon;
	private CarPhysics myPlayer;
	private ManageMission manageMission;
	/// <summary>
	/// Default objective text; an opt2 of 1 swaps it for the car-accident version in Start.
	/// </summary>
	private string Msg1 = "Go to the plane accident location\nGo fast !!";
	
	private void Awake ()
	{
		myPlayer = GameObject.Find("Player").GetComponent<CarPhysics>();
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
	}
	
	void Start ()
	{
		isFinnished = false;
		Config.currentScore = 0;
		// The countdown starts at opt1 seconds and is shown with one decimal place.
		mytime = Config.currentMISSION.opt1;
		Config.winScore = mytime.ToString("F1");	
		isFinnished = false;
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		
		if(Config.currentMISSION.opt2 == 1 ) Msg1 = "Go to the car accident location\nGo fast !!";
		
		myWrite.ecrireTopLeft( Msg1 , 0 , true );
	}
	
	void Update ()
	{
		
		//stopwatch chrono
		if(Config.Step == Config.STEP_PLAYING_MISSION & ! isFinnished){
			mytime -= Time.deltaTime ;
			// The remaining time is clamped at zero before the failure is reported, so the HUD
			// never shows a negative value.
			if(mytime < 0){
				mytime = 0;
				missionFailed();
			}
			Config.winScore = mytime.ToString("F1");
			//met a jour la barre de chargeemnt
			float playerDist = Vector2.Distance(new Vector2(this.Beacon.position.x , this.Beacon.position.z),
			                                       new Vector2(myPlayer.transform.position.x , myPlayer.transform.position.z));
			// Scaled distance for the HUD bar: 90 units gives 50.
			Config.currentScore =  Mathf.RoundToInt( playerDist / 1.8f  );
			
			
			//Victory
			if( myPlayer.Speed < 10 && playerDist < 30 ){
				
				missionOK();
			}					
		}
	}
	
	private void missionFailed (){
		//alert user
		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = "It is too late...";
		manageMission.LostMission();
	}
	
	public void missionOK (){
		
		isFinnished = true;
		
		// The score is read back from the winScore text, so it keeps the one-decimal rounding.
		float score = float.Parse(Config.winScore);
		
		// More time left is better: a remaining 25.4 with star3 set to 20 gives three stars.
		if(score > Config.currentMISSION.star3 ) Config.winNbStar = 3;
		else if (score > Config.currentMISSION.star2 ) Config.winNbStar = 2;
		else Config.winNbStar = 1;
		
		Config.winScore = score.ToString();
		
		manageMission.WinMission();
	}
}
