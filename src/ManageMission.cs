/*
 * Drives a mission from start to finish around the player's car, using the static Config fields
 * Step, MissionStep, currentMISSION, nbMission and showGUI as shared state. Entering a
 * StartMission trigger calls PreLaunchMission, which logs analytics, records where the car was and
 * shows the loading box after 1.5 s. onClickLaunchMission then moves the car to the start, spawns
 * the mission prefab and applies the per-mission speed, camera and hidden objects. WinMission and
 * LostMission lock controls and show result panels. The click handlers end, retry or abort the
 * mission through ClearMission, RetryMission and SpawnCar, which return the car to free roam. A
 * separate countdown in Update shows the garage message once.
 */
using UnityEngine;

public class ManageMission : MonoBehaviour {

	/// <summary>
	/// Every StartMission under this object, collected once in Awake. Used to pick the nearest
	/// respawn and to show or hide all mission triggers together.
	/// </summary>
	private StartMission[] allMission;

	public Material StarOn;
	public Material StarOff;

	private PlayerMove playerMove;

	private LoadingMissionGui myLoadingMissionGui;
	private WinGui myWinGui;
	private LostGui myLostGui;

	public StartMission currentMissionStart;

	private GameObject allControl;

	/// <summary>
	/// Position and rotation saved by PreLaunchMission, restored by SpawnCar when a mission is
	/// aborted during loading.
	/// </summary>
	private Quaternion lastRot;
	private Vector3 lastPos;

	private Transform myPlayer;
	private Write myWrite;
	private MapGui myMap;

	private CarControl myCarControl;

	private StarsMain starsMain;

	/// <summary>
	/// One saved value per Config.AllMissions entry, by list position, read from PlayerPrefs key
	/// mission_&lt;Id&gt; with 0 when missing. It is refreshed each time the triggers are shown
	/// again.
	/// </summary>
	public int [] tabStar;

	private GyroManage myGyro;

	private CameraMove myCam;

	//Radar
	public GameObject Radar1;
	public GameObject Radar2;
	public GameObject Radar3;

	[Header("DEBUG")]
//	MISSION TESTING
	public bool DirectLaunch;
	public StartMission TestMission;
	public bool DontSpawnMission;
	public bool DirectWin;
	public bool DirectLost;

	public GameObject garageProposition;
	public Transform spawno;

	public GameObject GarageButton;

	public GameObject garageMessage;
	public float timeToShow;
	public bool canWait;

	public bool reselectMission;
	public int prevMission;

	/// <summary>
	/// Car max speed and camera angle saved by SetupMission(true) so that SetupMission(false) can
	/// restore them.
	/// </summary>
	private float old_speed;
	private float old_CamAngleY;

	/// <summary>
	/// Looks up scene objects by name, so MapButton, Player, LoadingMissionBox, WinBox, LostBox,
	/// AllControls, Main Camera, MainStars and IASAdvertWinLost must exist in the scene. The
	/// DirectLaunch branch selects TestMission without going through PreLaunchMission and can
	/// schedule a forced win or loss after 5 s.
	/// </summary>
	void Awake(){

		myMap = GameObject.Find("MapButton").GetComponent<MapGui>();
		allMission = GetComponentsInChildren<StartMission>();
		myPlayer = GameObject.Find("Player").transform;
		playerMove = myPlayer.GetComponent(typeof(PlayerMove)) as PlayerMove;
		myLoadingMissionGui = GameObject.Find("LoadingMissionBox").GetComponent<LoadingMissionGui>();
		myWinGui = GameObject.Find("WinBox").GetComponent<WinGui>();
		myLostGui = GameObject.Find("LostBox").GetComponent<LostGui>();
		allControl = GameObject.Find("AllControls");
		myWrite = GameObject.Find("Main Camera").GetComponent(typeof(Write)) as Write;
		myCarControl = myPlayer.GetComponent<CarControl>();
		starsMain = GameObject.Find("MainStars").GetComponent<StarsMain>();

		myGyro = myPlayer.GetComponent<GyroManage>();
		myCam = GameObject.Find("Main Camera").GetComponent(typeof(CameraMove)) as CameraMove;


		if(DirectLaunch){
			currentMissionStart = TestMission;
			int currentMissionPos = Utils.MissionGetPosFromId(currentMissionStart.ID);
			Config.currentMISSION = Config.AllMissions[currentMissionPos];
			Config.nbMission = currentMissionStart.nbMission;
	
			if(DirectWin){
				Invoke("WinMission",5);
			}
			if(DirectLost){
				Invoke("LostMission",5);
			}
			if(Config.currentMISSION.isGyrophare){
				myGyro.SetForceGyro(true);
			}
		}
		tabStar = new int[Config.AllMissions.Count];
		SetStarTab();

		//ADVERT
		IAS_Manager.RefreshBanners(Config.NONE, Config.BOTTOM_MIDLE, false, null);
		GameObject.Find("IASAdvertWinLost").SetActive(false);
		//garage
		if(!GarageAnalytics.showedGarage & !GarageAnalytics.visitedGarage) canWait = true;
	}


	private void Update(){
		waitingGarageMessage();
	}

	/// <summary>
	/// Each frame it subtracts the frame time from the static GarageAnalytics.gameplayTime. For
	/// example, a value of 3 runs out after about 3 seconds of frames, and the message is then
	/// shown once.
	/// </summary>
	private void waitingGarageMessage(){
		if(canWait){
			if(GarageAnalytics.gameplayTime > 0){
				GarageAnalytics.gameplayTime -= Time.deltaTime;
			} else {
				showGarageMessage();
				canWait = false;
			}
		}
	}
	/// <summary>
	/// Also clears canWait, so showing the message from elsewhere stops the countdown too.
	/// </summary>
	public void showGarageMessage(){
		garageMessage.SetActive(true);
		GarageAnalytics.ShowMessage();
		canWait = false;
	}
	public void clickOk(){
		GarageAnalytics.messageOk();
	}
	public void clickCancel(){
		garageMessage.SetActive(false);
		GarageAnalytics.messageCancel();
	}


	void Start(){
		if(DirectLaunch){
			onClickLaunchMission();
		} else {
			if(!DontSpawnMission) SpawnCar(null,false);
		}
	}

	private void SetStarTab(){
		for(int i=0;i<Config.AllMissions.Count;i++){

			tabStar[i] = PlayerPrefs.GetInt("mission_"+Config.AllMissions[i].Id.ToString(), 0);
		}
	}

	public void WriteClearLimit(){
		myWrite.ecrireLimit(false, "");
	}

	/// <summary>
	/// Counts entries per mission in PlayerPrefs key MissionEnter&lt;ID&gt;. The first entry stores
	/// 1; later entries increment it, so the third entry logs "session 3". The reselect event uses
	/// the flag set by onClickAbortMission and clears it. Both branches that start the mission run
	/// the same steps. The position is saved before the 1.5 s invoke fires, which lets an abort
	/// during loading put the car back where it was.
	/// </summary>
	public void PreLaunchMission(StartMission thisMission){
		if(PlayerPrefs.HasKey("MissionEnter"+thisMission.ID)){
			int num = PlayerPrefs.GetInt("MissionEnter"+thisMission.ID);
			num++;

			GoogleAnalytics.Instance.LogEvent("Enter Mission Again","Mission "+thisMission.ID, "session "+num, 0);
			PlayerPrefs.SetInt("MissionEnter"+thisMission.ID, num);
		} else {
			PlayerPrefs.SetInt("MissionEnter"+thisMission.ID, 1);
			GoogleAnalytics.Instance.LogEvent("Enter Mission", "Mission "+thisMission.ID, "", 0);
		}

		if(reselectMission){
			GoogleAnalytics.Instance.LogEvent("Reselect Mission", "Mission "+prevMission+" was reselected on mission "+thisMission.ID, "", 0);
			reselectMission = false;
		}
		//MISSION WITH CAR NOT AVAILABLE
		if(thisMission.ID!=5 && thisMission.ID!=15){
			allControl.SetActive(false);
			Config.showGUI = false;
			Config.MissionStep = 1;
			Config.Step = Config.STEP_LOADING_MISSION;
			audio.Play();
			currentMissionStart = thisMission;
			int currentMissionPos = Utils.MissionGetPosFromId(thisMission.ID);
			Config.currentMISSION = Config.AllMissions[currentMissionPos];
			Config.nbMission = thisMission.nbMission;
			playerMove.Reset(false);
			
			Invoke("LaunchLoadingMission",1.5f);
			lastRot = myPlayer.rotation;
			lastPos = myPlayer.position;
		//MISSION WITH CAR AVAILABLE
		} else {
			//check if needed car is available
			if(Config.CAR == 1  || Config.CAR == 3 || Config.CAR == 5){
				allControl.SetActive(false);
				Config.showGUI = false;
				Config.MissionStep = 1;
				Config.Step = Config.STEP_LOADING_MISSION;
				audio.Play();
				currentMissionStart = thisMission;
				int currentMissionPos = Utils.MissionGetPosFromId(thisMission.ID);
				Config.currentMISSION = Config.AllMissions[currentMissionPos];
				Config.nbMission = thisMission.nbMission;
				playerMove.Reset(false);
				
				Invoke("LaunchLoadingMission",1.5f);
				lastRot = myPlayer.rotation;
				lastPos = myPlayer.position;
			} else {//other car not pimp
				// No mission state changes here. The message clears after 4 s, and the garage
				// proposal stays visible.
				myWrite.ecrireLimit(true, "You need a pickup for this mission , go to garage ?");
				Invoke("WriteClearLimit",4);
				this.garageProposition.SetActive(true);
			}
		}
	}
	
	private void LaunchLoadingMission(){
		myLoadingMissionGui.showLoadingMission(true,0);
		myWrite.Clear();
	}

	/// <summary>
	/// Instantiate names the copy with a "(Clone)" suffix, so the prefab is renamed to
	/// M&lt;ID&gt;-prefab; ClearMission finds and destroys it by that exact name. Under
	/// DirectLaunch no prefab is instantiated. SetupMission(true) runs after the triggers are
	/// hidden and before the map and garage buttons are disabled.
	/// </summary>
	public void onClickLaunchMission(){
		GoogleAnalytics.Instance.LogScreen("Mission "+Config.nbMission);
		myPlayer.rotation = currentMissionStart.SpawnStart.rotation;	
		myPlayer.position = currentMissionStart.SpawnStart.position;
		myLoadingMissionGui.showLoadingMission(false,0);
		ActiveAllMissions(false);
		Config.Step = Config.STEP_PLAYING_MISSION;
		Config.MissionStep = 2;
		
		allControl.SetActive(true);
		Config.showGUI = true;
		if (!DirectLaunch) {
			GameObject missionCreated = (GameObject)Instantiate(Resources.Load("mission/M"+currentMissionStart.ID+"-prefab"));
			missionCreated.name = "M"+currentMissionStart.ID+"-prefab";
		}

		SetupMission(true);

		myMap.isActive = false;
		GarageButton.SetActive(false);
		if(Config.currentMISSION.isGyrophare){
			myGyro.SetForceGyro(true);
		}
	}
	
	public void onClickAbortMission(){
		if(currentMissionStart){
			GoogleAnalytics.Instance.LogEvent("OnClick", "Abort Mission "+currentMissionStart.ID, "", 0);

			reselectMission = true;
			prevMission = currentMissionStart.ID;
		}

		// Abort has three outcomes. During loading the car returns to where the mission was entered. During a
		// started mission it respawns at that mission and the mission is cleared. Otherwise it
		// goes to the nearest respawn.
		if(Config.Step == Config.STEP_LOADING_MISSION){
			// CancelInvoke stops every pending Invoke on this component, including the 1.5 s
			// LaunchLoadingMission and any WriteClearLimit or forced win or loss.
			CancelInvoke();

			SpawnCar(null,true);
			myLoadingMissionGui.showLoadingMission(false,0);
		} else if(Config.MissionStep != Config.STEP_INIT){
			SpawnCar(currentMissionStart,false);
			ClearMission();
		} else {
			SpawnCar(null,false);
		}
	}

	/// <summary>
	/// Undoes SetupMission, destroys the mission prefab by name and restores the map and garage
	/// button. It depends on currentMissionStart still naming the running mission.
	/// </summary>
	private void ClearMission(){
		SetupMission(false);
		Destroy (GameObject.Find("M"+currentMissionStart.ID+"-prefab"));
		myMap.isActive = true;
		GarageButton.SetActive(true);
	}

	/// <summary>
	/// Places the car in one of three ways: at the saved lastPos/lastRot, at a given mission's
	/// ReSpawn, or at the ReSpawn closest to the car. The nearest search starts at 10000 and falls
	/// back to spawno when no respawn is closer. Every path puts the camera 30 above the new
	/// height, sets Step to STEP_PLAYING_MISSION and MissionStep to STEP_INIT, shows the triggers
	/// and clears velocity so the car does not keep moving after the jump.
	/// </summary>
	public void SpawnCar(StartMission spawn, bool spawnLastPos){
		if(spawnLastPos){
			myPlayer.rotation = lastRot;
			myPlayer.position = lastPos;
			Camera.main.GetComponent<CameraMove>().currentHeight = lastPos.y+30;
		} else {
			if(spawn){
				myPlayer.rotation = spawn.ReSpawn.rotation;
				myPlayer.position = spawn.ReSpawn.position;
				Camera.main.GetComponent<CameraMove>().currentHeight = spawn.ReSpawn.position.y+30;
			} else {
				float distFar = 10000;
				Transform tr = spawno.transform;
				foreach(StartMission result in allMission){
					float dst = Utils.DistanceFast(myPlayer.position, result.ReSpawn.position);
					if(dst<distFar){
						distFar = dst;
						tr = result.ReSpawn;
					}
				}
				myPlayer.rotation = tr.rotation;
				myPlayer.position = tr.position;
				Camera.main.GetComponent<CameraMove>().currentHeight = tr.position.y+30;
				Config.refreshObjectQualityTime = 999;
			}
		}

		Config.refreshObjectQualityTime = 999;

		myWrite.Clear();

		Config.Step = Config.STEP_PLAYING_MISSION;
		Config.MissionStep = Config.STEP_INIT;

		ActiveAllMissions(true);

		playerMove.Reset(false);
		
		allControl.SetActive(true);
		Config.showGUI = true;
		myPlayer.rigidbody.velocity = Vector3.zero;
		myPlayer.rigidbody.angularVelocity = Vector3.zero;
	}

	/// <summary>
	/// Sets MissionStep to STEP_RESTART_MISSION and locks controls until the win panel's buttons
	/// call onClickWinEndMission or onClickRetryMission.
	/// </summary>
	public void WinMission(){
		Config.Step = Config.STEP_WINNING_MISSION;
		Config.MissionStep = Config.STEP_RESTART_MISSION;
		myWinGui.showWin(true);

		playerMove.Reset(true);
		
		allControl.SetActive(false);
		Config.showGUI = false;
	}

	/// <summary>
	/// Ends in the same free-roam state as SpawnCar, but leaves the car where it finished the
	/// mission.
	/// </summary>
	public void onClickWinEndMission(){
		myWinGui.showWin(false);
		ClearMission();
		myWrite.Clear();
		
		Config.Step = Config.STEP_PLAYING_MISSION;
		Config.MissionStep = Config.STEP_INIT;
		
		ActiveAllMissions(true);
		
		allControl.SetActive(true);
		Config.showGUI = true;
	}

	public void LostMission(){
		Config.Step = Config.STEP_LOSTING_MISSION;
		allControl.SetActive(false);
		Config.showGUI = false;
		
		playerMove.Reset(false);
		
		myLostGui.showLost(true);
	}

	/// <summary>
	/// A MissionStep other than STEP_INIT means the loss happened inside a mission, which is then
	/// reloaded; otherwise the car goes to the nearest respawn.
	/// </summary>
	public void onClickLostEndRetry(){
		myLostGui.showLost(false);
		//RETRY
		if(Config.MissionStep != Config.STEP_INIT){
			RetryMission();
		} else {
			SpawnCar(null,false);
		}
	}
	
	public void onClickLostEndAbort(){
		myLostGui.showLost(false);
		onClickAbortMission();
	}

	public void onClickRetryMission(){
		myWinGui.showWin(false);
		RetryMission();
	}

	/// <summary>
	/// Calls LaunchLoadingMission directly, without the 1.5 s delay, and does not save the position
	/// again. An abort during a retry's loading therefore returns to the position saved when the
	/// mission was first entered.
	/// </summary>
	private void RetryMission(){
		ClearMission();
		Config.MissionStep = 1;
		Config.Step = Config.STEP_LOADING_MISSION;
		LaunchLoadingMission();
	}

	/// <summary>
	/// Locks controls and shows "Need gas !" for 1.8 s before the loading box opens in mode 1.
	/// onClickLoadingRefuelEnd returns to free roam without moving the car.
	/// </summary>
	public void LoadingRefuel(){
		allControl.SetActive(false);
		Config.showGUI = false;
		Config.Step = Config.STEP_LOADING_REFUEL;
		playerMove.Reset(false);
		
		myWrite.ecrireLimit(true, "Need gas !");
		
		Invoke("LoadingFuelStart",1.8f);
	}

	private void LoadingFuelStart(){
		myWrite.ecrireLimit(false, "");
		myLoadingMissionGui.showLoadingMission(true,1);
	}

	public void onClickLoadingRefuelEnd(){
		myLoadingMissionGui.showLoadingMission(false,1);

		Config.Step = Config.STEP_PLAYING_MISSION;
		Config.MissionStep = Config.STEP_INIT;
		allControl.SetActive(true);
		Config.showGUI = true;
	}


	/// <summary>
	/// Showing the triggers first reloads tabStar from PlayerPrefs so newly saved values appear. In
	/// both directions it releases the car controls, removes any ROPECAR object, resets the camera
	/// distance to 8 and reapplies the skybox.
	/// </summary>
	private void ActiveAllMissions(bool yes){
		if(yes){
			SetStarTab();
			foreach(StartMission result in allMission){
				result.gameObject.SetActive(true);
			}
		} else {
			foreach(StartMission result in allMission){
				result.gameObject.SetActive(false);
			}		
		}

		starsMain.ActiveAllStars(yes);

		myCarControl.cantControl = false;
		myCarControl.handbrakeInput = 0;
		//ropecar
		if(GameObject.Find("ROPECAR")) Destroy(GameObject.Find("ROPECAR"));

		//camDist
		GameObject.Find("Main Camera").GetComponent<CameraMove>().distance = 8;
		GameObject.Find("Main Camera").GetComponent<CameraMove>().currentDistance = 8;
		//SKYBOX REINIT
		GameObject.Find("SkyBox").GetComponent<fixWeather>().fix();
	}

	/// <summary>
	/// Speed_M of 0 leaves the car's max speed untouched, and a null HideObject_M hides nothing.
	/// The camera angle is always set, and restored from old_CamAngleY on teardown.
	/// </summary>
	private void SetupMission(bool setup){
		if(setup){
			old_speed = myCarControl.maxSpeed;
			old_CamAngleY = myCam.AngleDefault;
			//HIDE OBJECT
			if(currentMissionStart.HideObject_M != null){
				foreach(GameObject result in currentMissionStart.HideObject_M){
					result.SetActive(false);
				}
			}
			//SPEED CAR
			if(currentMissionStart.Speed_M != 0){
				myCarControl.maxSpeed = currentMissionStart.Speed_M;
			}
			myCam.SetAngle(currentMissionStart.CamAngleY);
		} else {
			//HIDE OBJECT
			if(currentMissionStart.HideObject_M != null){
				foreach(GameObject result in currentMissionStart.HideObject_M){
					result.SetActive(true);
				}
			}
			//SPEED CAR
			if(currentMissionStart.Speed_M != 0){
				myCarControl.maxSpeed = old_speed;
			}
			myCam.SetAngle(old_CamAngleY);
		}

	}
}
