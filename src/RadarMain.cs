/*
 * Runs the chase mission: the player must stay in contact with the fleeing AI car long enough to
 * arrest it. Contact time fills currentScore2 as a percentage, which also lowers the AI's top
 * speed and switches on smoke and then fire. Start schedules the radar flash and the forced siren
 * with Invoke. The mission is won when the percentage reaches 100 and lost when the AI reports
 * inOUT. Collecting the bonus star enables the three-star rating.
 */
using UnityEngine;

public class RadarMain : MonoBehaviour
{
	public CarControl aiCarControl;
	private float waitBeforeStart = 5 ;
	/// <summary>
	/// Multiplies the Invoke delays in Start.
	/// </summary>
	public float waitCoef = 1f; //2f is slow for demo
	private Write myWrite;
	
	private CarPhysics myPlayer;
	
	private RadarFlash myRadar;
	private PlayerMove playerMove;
	private float timeArrest;
	public float TimeToArrest = 5;
	private ManageMission manageMission;
	private bool isFinnished;
	
	
	public AIMain myAICar;
	
	private GyroManage myGyro;
	private CameraMove myCameraMove;
	public bool isTraficLight;
	public float mytime;
	public bool starCollected;
	public GameObject smoke;
	public GameObject fire;
	
	public float percent;
	public float initMaxSpeed;
	public float healthCheck;
	public bool smokeActivated;
	public bool fireActivated;
	public bool m9;
	
	private void calculateHealth(){
		
		// Speed falls with damage, with a floor of 45%: currentScore2 30 gives 0.7, while 60 or
		// more gives 0.45.
		if( (100 - Config.currentScore2)/100 > 0.45f)percent = (100 - Config.currentScore2)/100 ;
		else percent = 0.45f;
		
		// Scales from the top speed captured in Awake, so repeated calls never compound.
		aiCarControl.maxSpeed = initMaxSpeed * percent;
		
		//debug
		healthCheck = 100 - Config.currentScore2;
		
		//fumee
		if(healthCheck <= 60 && ! smokeActivated){
			smoke.SetActive(true);
			smokeActivated = true;
		}
		
		//fire
		if(healthCheck <= 20 && ! fireActivated){
			smoke.SetActive(false);
			fire.SetActive(true);
			fireActivated = true;
		}
	}
	
	private void Awake ()
	{
		mytime = 0;
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		playerMove = (PlayerMove)GameObject.Find("Player").GetComponent(typeof(PlayerMove));
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		myGyro = (GyroManage)GameObject.Find("Player").GetComponent(typeof(GyroManage));
		myCameraMove = (CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
		waitBeforeStart =2.4f;
		timeArrest = 0;
		isFinnished = false;
		
		// opt1 chooses the radar: 1 selects Radar1, 2 selects Radar2, and any other value selects
		// Radar3.
		if(Config.currentMISSION.opt1 == 1 ){
			myRadar = manageMission.Radar1.GetComponent<RadarFlash>();
		}else if (Config.currentMISSION.opt1 == 2 ){
			myRadar = manageMission.Radar2.GetComponent<RadarFlash>();
		}else{
			myRadar = manageMission.Radar3.GetComponent<RadarFlash>();
		}
		
		aiCarControl = myAICar.GetComponent<CarControl>();
		// Top speed captured before any damage, used as the base in calculateHealth.
		initMaxSpeed = aiCarControl.maxSpeed;
		
		if(m9)
		{
			// The camera is disabled here and re-enabled in Start after it has been moved to
			// m9cam.
			myCameraMove.enabled = false;
			
		}
	}

	void Start ()
	{
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		myWrite.ecrireTopLeft("Chase and collide the car\nto stop it" , 0 ,true);
		
		
		//0 sec : fade effect
		//2 sec :  radar goes on
		//5 sec : radar activ	
		
		if(!isTraficLight)
		{
			// With waitCoef 1, the radar flashes at 2 s, RetourCam runs at 2.5 s and the siren is
			// forced at 3 s; the traffic-light branch uses 2 s and 2.2 s.
			Invoke ("FlashRadar", 2f * waitCoef );
			Invoke ("RetourCam", 2f * waitCoef + 0.5f);
			Invoke ("ActiveGyro", 2f * waitCoef + 1f );
		}else{
			//traficlightmission
			Invoke ("RetourCam", 2f * waitCoef + 0.2f);
			Invoke ("ActiveGyro", 2f * waitCoef );
		}
		
		if(m9)
		{
			//m9
			myCameraMove.transform.position = GameObject.Find("m9cam").transform.position;
			myCameraMove.currentHeight = 200;
			myCameraMove.enabled = true;
		}
	}
	
	void FlashRadar ()
	{
		myRadar.activeFlash();
	}
	void RetourCam ()
	{
	}
	
	void ActiveGyro ()
	{
		//force gyro to break (radar's pursuit)
		myGyro.SetForceGyro(true);
		
	}
	
	public void currentlyCollide(){
		
		if(isFinnished)return;
		
		timeArrest += Time.deltaTime;
		// Arrest progress as a percentage, rounded up: TimeToArrest 5 and 2.1 s of contact give
		// 42. Config.Step is the only check here; the per-frame call from RadarCollide decides how
		// long the progress takes to fill.
		Config.currentScore2 = Mathf.Ceil(timeArrest / TimeToArrest * 100);
		
		if(Config.currentScore2 >= 100){
			MissionOK ();
		}
		
	}

	
	void Update ()
	{
		// The timer and the damage update stop once the mission has ended, so winScore keeps the
		// final time.
		if(!isFinnished){
			mytime += Time.deltaTime ;
			Config.winScore = mytime.ToString("F1");	
			calculateHealth();
		}
		
		if (waitBeforeStart >= 0)
			waitBeforeStart -= Time.deltaTime;
		
		//radar escaped
		if(!isFinnished && myAICar.inOUT ) MissionFailed();
		
	}
	
	
	public void MissionOK (){
		
		isFinnished = true;
		// Stops the AI before the rating, so the pursuit stops during the win screen.
		myAICar.ForceFinnish();
		//métho pour tout couper, pour pas que le radar bouge encore pendant erte affiche mission GAGNé
		if(mytime <= Config.currentMISSION.star2 & starCollected) Config.winNbStar = 3;
		else if (mytime <= Config.currentMISSION.star2 ) Config.winNbStar = 2;
		else Config.winNbStar = 1;


		manageMission.WinMission();
	}
	public void MissionFailed (){
		
		isFinnished = true;
		//alert user
		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = "Criminal got away!";
		manageMission.LostMission();
	}
	
	public void getStar(){
		starCollected = true;
		audio.Play();
	}

}
