using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's shared state: settings read by StartUp, the mission catalogue and the current mission, its
/// step and its score.
/// </summary>
public static class Config {

	// Mission types. 5 and 37 are the slalom types run by CheckMain (37 with its speed traps).
	public const int M_TOWING = 1;
	public const int M_OFFROAD_CHASE = 2;
	public const int M_OBSTACLE_COURSE = 3;
	public const int M_CARGO = 4;
	public const int M_SLALOM = 5;
	public const int M_DODGE_ANIMALS = 6;
	public const int M_WOLFS = 7;
	public const int M_WRONG_WAY = 8;
	public const int M_RESCUE_MISSION = 9;
	public const int M_COPTER = 10;
	public const int M_DESTROY = 11;
	public const int M_RACE_OPPONENT = 24;
	public const int M_SPEED_TRAP = 37;
	public const int SB_NONE = 0;

	// Steps. 1 is driving; PlayerMove reads 5 as waiting for the first throttle.
	public const int STEP_INIT = 0;
	public const int STEP_PLAYING_MISSION = 1;
	public const int STEP_LOADING_MISSION = 2;
	public const int STEP_WINNING_MISSION = 3;
	public const int STEP_LOSTING_MISSION = 4;
	public const int STEP_LOADING_REFUEL = 6;
	// MissionStep after a win: neither free roam (0), loading (1) nor playing (2).
	public const int STEP_RESTART_MISSION = 3;

	// Banner places
	public const int NONE = 0;
	public const int BOTTOM_MIDLE = 1;

	public static int Step = STEP_INIT;
	public static int MissionStep = STEP_INIT;
	public static List<OneMission> AllMissions;
	public static OneMission currentMISSION;
	public static int nbMission;
	public static float currentScore;
	public static float currentScore2;
	public static string winScore = "0";
	public static int winNbStar;

	public static int CAR = 1;
	public static Color COLORCAR;
	public static int STARS;
	public static float MaxSpeed;
	public static float DistanceKM;
	// m/s to km/h, the unit of the speed traps
	public static float SpeedAdjust = 3.6f;

	public static bool LOW_FPS;
	public static bool forceLOWFPS;
	public static bool leftHand;
	public static bool NOADS;
	public static int PadMode = 1;
	public static int Quality;
	public static bool muteAll;
	public static bool muteMusic;

	public static bool DEBUG = false;
	public static bool showGUI = true;
	public static bool isInitailzed = false;
	public static GUISkin guiskin;
	public static float refreshObjectQualityTime;

	public static float screenDPI;
	public static bool Tablette;
	public static bool MiniTablette;
	public static bool Mini;
	// The virtual screen the GUI is laid out on
	public static float FictifWidth = 800f;
	public static float FictifHeight = 480f;
	public static float WidthRatio;
	public static float HeightRatio;
	public static float WidthRealRatio;
	public static float HeightRealRatio;
}
