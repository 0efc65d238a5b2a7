/*
 * Runs a multi-lap race against AI cars over a linked chain of CheckWarn checkpoints. currentScore
 * holds the index of the current lap and currentScore2 holds the player's live position. Update
 * works out that position every frame from how many AIs have crossed the current checkpoint and
 * how many are closer to it. The mission is lost when every AI has finished, and validCheckPoint
 * ends the race after the last lap with a star rating based on the final position.
 */
using UnityEngine;

public class RaceCheckpoint : MonoBehaviour
{
	public CheckWarn firstCheck;
	private CheckWarn currentCheck;
	private Write myWrite;
	public AIMain[] AIcars;
	private Transform myPlayer;
	private AudioSource myAudioOk;
	private ManageMission manageMission;
	
	private void Awake (){
		Config.winScore = "0";
		Config.currentScore = 0;
		//en cours de cours
		Config.currentScore2 = 4;
		currentCheck = firstCheck;
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		myPlayer = GameObject.Find("Player").transform;
		myAudioOk = audio;
	}
	
	void Start ()
	{
		currentCheck.startClignote();
		myWrite.ecrireTopLeft("Don't miss the checkpoints" , 0 , true);
		myWrite.changeBeacon(currentCheck.transform);
		
	}
	void Update (){
		if(Config.Step != Config.STEP_PLAYING_MISSION) return;
		
		// The lap index also selects the AIPassCheckByTour entry, so it must stay below the number
		// of laps.
		int currentLap = (int)Config.currentScore ;
		
		int AIBehinder = 0;
		float playerDist = Vector2.Distance(new Vector2(myPlayer.position.x,myPlayer.position.z) , new Vector2(currentCheck.transform.position.x,currentCheck.transform.position.z)) ;
		
		
		bool playerLast = true;
		foreach(AIMain myAi in AIcars){
			
			// playerLast stays true only when every AI has reached the goal; with an empty AIcars
			// array it is also true.
			if(!myAi.isGoal)playerLast = false;
			//if not has already been touched this tour
			if( ! currentCheck.AIPassCheckByTour[ currentLap ].listAiCar.Contains(myAi) ){
				//if it the first to pass currentcheck, the checking AIBehinder as to be substracted
				if( currentCheck.previousCheck != null && ! currentCheck.previousCheck.AIPassCheckByTour[currentLap].listAiCar.Contains(myAi) ) continue;
				
				// An AI counts as ahead when it has crossed the previous checkpoint this lap but
				// not the current one, and is closer to the current one than the player in the
				// horizontal plane.
				float ai_dist = Vector2.Distance(new Vector2(myAi.transform.position.x,myAi.transform.position.z)  , new Vector2(currentCheck.transform.position.x,currentCheck.transform.position.z));
				
				if(ai_dist < playerDist) AIBehinder++; 
			}
		}
		// Position equals the AIs that have already crossed, plus those ahead, plus one; for
		// example, 1 crossed and 2 closer gives 4.
		Config.currentScore2 = currentCheck.AIPassCheckByTour[currentLap].listAiCar.Count + AIBehinder + 1;
		
		// The fail call sits inside Update, so it repeats every frame while the step stays
		// playing.
		if(playerLast) missionFailed();
	
	}
	
	public void validCheckPoint (){
		
		if(Config.Step != Config.STEP_PLAYING_MISSION ) return;
		currentCheck.stopClignote();
		if (currentCheck.nextCheck != null) 
		{
			myAudioOk.Play();
			currentCheck = currentCheck.nextCheck;
			currentCheck.startClignote();
			myWrite.changeBeacon(currentCheck.transform);
		}
		else if( Config.currentScore < Config.currentMISSION.opt1 - 1)
		{
			// At the end of the chain with laps left, the race goes back to firstCheck and the lap
			// index goes up; with opt1 3, this happens after laps 0 and 1.
			myAudioOk.Play();
			currentCheck = firstCheck;
			currentCheck.startClignote();
			myWrite.changeBeacon(currentCheck.transform);
			Config.currentScore ++;
		}else{
			//check Too late AIcars
			int position = (int)Config.currentMISSION.opt2;
			foreach(AIMain myAi in AIcars){
				//counting position
				if(!myAi.isGoal)position--;
			}
			//return the position of the player in the end of race
			
			if(position <= Config.currentMISSION.star3)Config.winNbStar = 3;
			else if(position <= Config.currentMISSION.star2) Config.winNbStar = 2;
			else Config.winNbStar = 1;
			Config.winScore = position.ToString();
			
			manageMission.WinMission();
			
		}
	}
	
	void missionFailed (){
		//alert user
		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = "Your are the last";
		manageMission.LostMission();
	}
	
}
