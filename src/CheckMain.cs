/*
 * Runs the slalom and speed-trap missions by walking a linked chain of CheckWarn checkpoints,
 * timing the run and turning cone touches into a star rating. Awake resets the shared Config
 * scores and finds the Write, ManageMission and player components by object name, so those objects
 * must exist in the scene. Each checkpoint trigger calls validCheckPoint, which moves currentCheck
 * along nextCheck until the chain ends and then calls WinMission. In speed-trap mode, currentWay
 * indexes checks, minSpeed and maxSpeed together. Update colours that waypoint's label, and
 * validCheckPoint only advances while the car's speed is inside that window.
 */
using UnityEngine;

public class CheckMain : MonoBehaviour
{
	public CheckWarn firstCheck;
	/// <summary>
	/// Checkpoint the player must reach next; it starts at firstCheck and follows nextCheck links.
	/// </summary>
	private CheckWarn currentCheck;
	private Clignote myWarn ;
	private float mytime;
	private Write myWrite;
	/// <summary>
	/// Set when the last checkpoint is validated; it stops the timer in Update.
	/// </summary>
	private bool isFinnished;
	private bool isTouchCone;
	public bool isCheckpointMainMission;
	//speed trap datas
	public bool SpeedTrap;
	/// <summary>
	/// Shared index into checks, minSpeed and maxSpeed, so all three arrays must line up and be
	/// long enough for every speed-trap checkpoint.
	/// </summary>
	public int currentWay;
	public float[] minSpeed;
	public float[] maxSpeed;
    public GameObject myPlayer;
    public CarPhysics myAircraft;
    public float carSpeed;
	public int mistakeWayPoint;
	/// <summary>
	/// Guards missionFailed so that a run of speed mistakes reports the loss only once.
	/// </summary>
	public bool losed;
	private ManageMission manageMission;
    //gui speedtrap
    public GameObject[] checks;
    public Renderer speedText;
    public Renderer kmhText;
    public Color trueSpeed;
    public Color falseSpeed;
    //gui speedbar
    public GameObject speedBar;
	public valueProgress speedValue;
	public Vector3 localPos;
	public Vector3 localRot;
	public Vector3 localScal;
	
	private void  Awake ()
	{
		//reset config
		isTouchCone = false;
		isFinnished = false;
		mytime = 0;	
		Config.winScore = "0";
	
		//recup Config.currentScore
		Config.currentScore = 0;
		currentCheck = firstCheck;
		mistakeWayPoint = 3;
		
		// The EndMission warning is optional; when it is missing, myWarn stays null and the
		// end-of-run warning is skipped.
		if( GameObject.Find("EndMission") ) myWarn = (Clignote)GameObject.Find("EndMission").GetComponent(typeof(Clignote));
		
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		
		// Only slalom and speed-trap missions run the timer, the objective text and the star
		// rating.
		if(Config.currentMISSION.Type == Config.M_SLALOM | Config.currentMISSION.Type == Config.M_SPEED_TRAP ) isCheckpointMainMission = true;
		myPlayer = GameObject.Find("Player");
        myAircraft = myPlayer.GetComponent<CarPhysics>();
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		
		//speedtrap
			if(SpeedTrap){
                for (int i = 0; i < checks.Length; ++i)
                {
                    // Labels each waypoint with its allowed window; for example minSpeed 80 and
                    // maxSpeed 120 give the text "80-120".
                    checks[i].transform.parent.transform.Find("Info").Find("Speed Value").GetComponent<TextMesh>().text = "" + minSpeed[i] + "-" + maxSpeed[i];
                }
                speedText = checks[currentWay].transform.parent.transform.Find("Info").Find("Speed Value").GetComponent<Renderer>();
                kmhText = checks[currentWay].transform.parent.transform.Find("Info").Find("Texte").GetComponent<Renderer>();  
                
                // Reparents the shared speed bar under the current waypoint's Info object and
                // reapplies the stored local pose, because reparenting keeps the world pose
                // instead.
                speedBar.transform.parent = checks[currentWay].transform.parent.transform.Find("Info");
				speedBar.transform.localPosition = localPos;
				speedBar.transform.localEulerAngles = localRot;
				speedBar.transform.localScale = localScal;
			}
	}
	
	private void calculateSpeedValue()
	{
		// Fills the bar with the position of the speed inside the window: with min 80, max 120 and
		// speed 100 it gives 20 / 40 = 0.5. At or below min it gives 0, and above max it goes past
		// 1.
		if(carSpeed > minSpeed[currentWay])
		{		
			float minus = carSpeed - minSpeed[currentWay];	
			float max = maxSpeed[currentWay] - minSpeed[currentWay];
			speedValue.speed = minus / max;
		}else{
			speedValue.speed = 0f;
		}
	}
	private void Start ()
	{
		currentCheck.startClignote();
		if(isCheckpointMainMission){

			// Only opt1 values 0 and 1 show an objective message; any other value shows nothing
			// here.
			if(Config.currentMISSION.opt1 == 0f){
				myWrite.ecrireTopLeft("Finish the slalom" , 0 , true);
			}else if (Config.currentMISSION.opt1 == 1f){
				myWrite.ecrireTopLeft("High Speed 240 km/h\nFinish the slalom" , 0 , true);
			}
			
			myWrite.changeBeacon(currentCheck.transform);
		}
	}
	
	private void Update ()
	{

		//stopwatch chrono
		if(isCheckpointMainMission & Config.Step == Config.STEP_PLAYING_MISSION & ! isFinnished){
			// Elapsed seconds, published each frame as text with one decimal place so the HUD
			// shows the running time.
			mytime += Time.deltaTime ;
			Config.winScore = mytime.ToString("F1");
			if(SpeedTrap)
			{
				carSpeed = myAircraft.Speed * Config.SpeedAdjust;
				calculateSpeedValue();
				// Inside the window, both labels take trueSpeed; otherwise they take falseSpeed.
				if(carSpeed >= minSpeed[currentWay]  & carSpeed <= maxSpeed[currentWay] ) {
					kmhText.material.color = trueSpeed;
					speedText.material.color = trueSpeed;
				}else{
					kmhText.material.color = falseSpeed;
					speedText.material.color = falseSpeed;
				}
			}
		}
	}

	public void TouchCone ()
	{
		// Cones and grass both land here; currentScore counts touches, and isTouchCone alone costs
		// the third star.
		Config.currentScore ++;
		isTouchCone = true;
	}
	
	private void missionFailed (string msg)
	{
		//alert user
		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = msg;
		manageMission.LostMission();
	}
	
	
	public void validCheckPoint (){
		
		// Triggers outside the playing step are ignored, and the current checkpoint is left
		// untouched.
		if(Config.Step != Config.STEP_PLAYING_MISSION ) return;
		currentCheck.stopClignote();
		if (currentCheck.nextCheck != null) 
		{
			if(!SpeedTrap){
				//special demo mission speedbox : other checkpoint Audio
				audio.Play();
				currentCheck = currentCheck.nextCheck;
				currentCheck.startClignote();
				myWrite.changeBeacon(currentCheck.transform);
			}else if(carSpeed >= minSpeed[currentWay]  & carSpeed <= maxSpeed[currentWay] ) {
				//calcul la speed trap, et passe au prochain
				//special demo mission speedbox : other checkpoint Audio
				audio.Play();
				currentCheck = currentCheck.nextCheck;
				currentCheck.startClignote();
				myWrite.changeBeacon(currentCheck.transform);
                // Hides the passed waypoint's Info before currentWay moves on, then moves the
                // speed bar and the cached renderers to the next waypoint.
                checks[currentWay].transform.parent.transform.Find("Info").gameObject.SetActive(false);
                currentWay++;
		
                speedBar.transform.parent = checks[currentWay].transform.parent.transform.Find("Info");
				speedBar.transform.localPosition = localPos;
				speedBar.transform.localEulerAngles = localRot;
				speedBar.transform.localScale = localScal;
                speedText = checks[currentWay].transform.parent.transform.Find("Info").Find("Speed Value").GetComponent<Renderer>();
                kmhText = checks[currentWay].transform.parent.transform.Find("Info").Find("Texte").GetComponent<Renderer>();  
			}else{
				// On a miss the checkpoint has already been stopped but is not advanced, and the
				// mission is lost.
				mistakeWayPoint++;
				//the gg pass pt without speed limit
				if(! losed){
					missionFailed("You made a mistake in speed");
					losed = true;
				}
			}
		}
		else {
			//end of slalom for slalom trackmania mission
			//end mission warn
			if(myWarn != null) myWarn.setWarning(true);
			// Freezes the timer so that the score computed below matches the value in winScore.
			isFinnished = true;
			//special demo mission speedbox : Winner Audio
			audio.Play();
			
			myWrite.ecrireTopLeft("Good Work !" , 2 , false);
			
			if(isCheckpointMainMission){
				
				// Rounds to tenths, so 23.46 becomes 234.6, then 235, then 23.5.
				float score = Mathf.Round(mytime * 10) / 10;
				
				if(Config.currentMISSION.opt1 == 0f | Config.currentMISSION.opt1 == 1f){
					// Three stars need no cone touch and a time within star2; a time within star2
					// alone gives two stars, and anything slower gives one.
					if(!isTouchCone & score <= Config.currentMISSION.star2 ) Config.winNbStar = 3;
					else if(score <= Config.currentMISSION.star2) Config.winNbStar = 2;
					else Config.winNbStar = 1;
					
					Config.winScore = score.ToString("F1");
				}	

			}
			manageMission.WinMission();
		}
	}
}
