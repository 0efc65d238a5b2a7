/*
 * Runs in Awake to set up shared state in Config and the scene. The first time, guarded by
 * Config.isInitailzed, it sets screen and quality options, classifies the device by size, derives
 * virtual-resolution ratios and loads saved PlayerPrefs values. On every Awake it then creates any
 * missing helper objects by name from Resources. If initCAR is set, it spawns the player car,
 * which depends on Config.CAR having been loaded first.
 */
using UnityEngine;

public class StartUp : MonoBehaviour {

	public bool initCAR = false;
	public Color color;
	public bool menuOne = false;

	// Use this for initialization
	void Awake () {
		// Default colour keys are written only when none are saved yet, so an existing player
		// choice is kept.
		if(menuOne && PlayerPrefs.HasKey("color-car1-r") == false){
			PlayerPrefs.SetFloat("color-car1-r", color.r);
			PlayerPrefs.SetFloat("color-car1-g", color.g);
			PlayerPrefs.SetFloat("color-car1-b", color.b);
			Config.COLORCAR = color;
		}

		if(!Config.isInitailzed){
			// on s'assure que l'écran ne se mettra pas en veille automatique
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
			QualitySettings.SetQualityLevel(1, true);
			Application.targetFrameRate = 60;

			
			// On teste si l'écran du device est une tablette ou pas grâce à la résolution et la DPI
			int deviceWidth = Mathf.Max(Screen.width, Screen.height);
			int deviceHeight = Mathf.Min(Screen.width, Screen.height);
			
			if(Application.platform == RuntimePlatform.WindowsEditor){
				Config.screenDPI = 149f;
			}else{
				// Screen.dpi is 0 when the platform cannot report it, which the check below
				// handles.
				Config.screenDPI = Screen.dpi;
			}
			
			// Physical long side in inches: 1280 / 149 ≈ 8.6 gives Tablette, and 1280 / 300 ≈ 4.3
			// gives MiniTablette. Widths from 700 to 1279, or a DPI of 0, leave all three flags
			// false.
			if(deviceWidth >= 1280 && Config.screenDPI != 0f){
				// 108 pour le Galaxy Tab 2 <===> 149 pour pour la TAB-S 3
				// 135 pour le Nexuw 7
				float newH = deviceWidth / Config.screenDPI;
				if(newH > 5.5f){
					Config.Tablette = true;
				}else if(newH >= 4f){
					Config.MiniTablette = true;
				}
			}else if(deviceWidth < 700){
				Config.Mini = true;
			}
			
			if(Config.DEBUG) Utils.Log("Mini : "+Config.Mini+" - Tablette : "+Config.Tablette+" - MiniTablette : "+Config.MiniTablette+" - DPI : "+Screen.dpi+"("+Screen.width+")");
			
			float ratioMaxMin = (float)deviceWidth / (float)deviceHeight;


			// This uses FictifWidth before the branch below may widen it.
			Config.WidthRealRatio = deviceWidth / Config.FictifWidth;
			
			// A 2160x1080 screen (ratio 2.0) widens FictifWidth from FictifHeight. A 1920x1080
			// screen (about 1.78) instead derives FictifHeight from FictifWidth, so the virtual
			// canvas takes the device's aspect ratio.
			if(ratioMaxMin > (1.82f)){
				Config.FictifWidth = Config.FictifHeight * deviceWidth / deviceHeight;
			}else{
				Config.FictifHeight = Config.FictifWidth * deviceHeight / deviceWidth;
			}
			
			
			Config.WidthRatio = deviceWidth/ Config.FictifWidth;
			Config.HeightRatio = deviceHeight/ Config.FictifHeight;
			Config.HeightRealRatio = deviceHeight/ 480f;
			
			InitMissions.setAllMissions();
			
			Config.STARS = PlayerPrefs.GetInt("stars", 0);
			Config.CAR = PlayerPrefs.GetInt("car", 1);
			float colorr = PlayerPrefs.GetFloat("color-r", 124/255f );
			float colorg = PlayerPrefs.GetFloat("color-g", 0f );
			float colorb = PlayerPrefs.GetFloat("color-b", 0f );
			Config.COLORCAR = new Color(colorr, colorg, colorb);

			Config.MaxSpeed = PlayerPrefs.GetFloat("maxspeed", 0f);
			Config.DistanceKM = PlayerPrefs.GetFloat("distancekm", 0f);
			
			// Saved 0/1 ints become booleans; any nonzero value reads as true, except for nosda,
			// which is true only when it equals 1.
			int lowfps = PlayerPrefs.GetInt("lowfps", 0);
			if(lowfps == 0){
				Config.LOW_FPS = false;
			}else{
				Config.LOW_FPS = true;
			}
			int lefthand = PlayerPrefs.GetInt("lefthand", 0);
			if(lefthand == 0){
				Config.leftHand = false;
			}else{
				Config.leftHand = true;
			}
			int nosda = PlayerPrefs.GetInt("nosda", 0);
			if(nosda == 1){
				Config.NOADS = true;
			}else{
				Config.NOADS = false;
			}
			
			
			Config.PadMode = PlayerPrefs.GetInt("pad", 1);
			
			Config.Quality = PlayerPrefs.GetInt("quality", 0);
			
			int muteall = PlayerPrefs.GetInt("muteall", 0);
			if(muteall == 0){
				Config.muteAll = false;
				// AudioListener.pause mutes all audio at once, so the saved mute state takes
				// effect before any sound plays.
				AudioListener.pause = false;
			}else{
				Config.muteAll = true;
				AudioListener.pause = true;
			}
			int mutemusic = PlayerPrefs.GetInt("mutemusic", 0);
			if(mutemusic == 0){
				Config.muteMusic = false;
			}else{
				Config.muteMusic = true;
			}
			
			int forcelowfps = PlayerPrefs.GetInt("forcelowfps", 0);
			if(forcelowfps == 0){
				Config.forceLOWFPS = false;
			}else{
				Config.forceLOWFPS = true;
			}
			
			
			Config.guiskin = (GUISkin)Resources.Load( "MainGui");
			
			Config.isInitailzed = true;
		}
		if(Config.DEBUG) Debug.Log("LOW FPS : "+Config.LOW_FPS);
		
		// GameObject.Find only sees active objects by name. Renaming each clone drops Unity's
		// "(Clone)" suffix, so later scenes find it and do not create a duplicate.
		if(!GameObject.Find("ClicButton")){
			GameObject newclicbutton = Instantiate(Resources.Load("ClicButton")) as GameObject;
			newclicbutton.name = "ClicButton";
		}
		
		if(!GameObject.Find("IASController")){
			GameObject iascontroller = Instantiate(Resources.Load("IASController")) as GameObject;
			iascontroller.name = "IASController";
		}

		if(!GameObject.Find("GoogleAnalytics")){
			GameObject newObjGA = Instantiate(Resources.Load("GoogleAnalytics")) as GameObject;
			newObjGA.name = "GoogleAnalytics";
		}
		
		
		if(!GameObject.Find("Admob")){
			GameObject newadmob = Instantiate(Resources.Load("Admob")) as GameObject;
			newadmob.name = "Admob";
			AdmobController admob = (AdmobController)newadmob.GetComponent(typeof(AdmobController));
			// The interstitial is requested only when the Admob object is first created.
			admob.loadInterstitial();
		}
		

		if(initCAR){
			// With no saved position, the car spawns at (328, 35, 545).
			Vector3 carNewPos = new Vector3(PlayerPrefs.GetFloat("lastposX", 328), PlayerPrefs.GetFloat("lastposY", 35), PlayerPrefs.GetFloat("lastposZ", 545));
			// For example, CAR = 1 loads "car/Car1". The name "Player" is what WaterTop looks up.
			GameObject newPlayer = Instantiate(Resources.Load("car/Car"+Config.CAR), carNewPos, Quaternion.identity) as GameObject;
			newPlayer.name = "Player";
		}
		
	}
	
}
