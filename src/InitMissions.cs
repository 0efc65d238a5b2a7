/*
 * Fills the shared Config.AllMissions list with a fixed catalogue of 25 mission definitions, with
 * Ids 1 to 25 in list order. setAllMissions is the only method. It empties the list, or creates it
 * if it is null, then builds each OneMission by setting its fields one at a time and appends it.
 * ManageMission sizes its star table from Config.AllMissions.Count in Awake and reads
 * Config.AllMissions when a mission is picked. This method therefore has to run before that
 * component wakes, or the Count read fails on a null list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A static holder with no state of its own; everything it builds is stored in the static
/// Config.AllMissions.
/// </summary>
public static class InitMissions{

	/// <summary>
	/// Rebuilds the catalogue from scratch on every call. A second call still leaves exactly 25
	/// entries, not 50, because the existing list is emptied before anything is added. Any field a
	/// block does not set keeps the value OneMission gives it by default. That is why several
	/// blocks can skip star3, the sign strings, line2 or HasSB without carrying values over from
	/// the block before.
	/// </summary>
	public static void setAllMissions(){


		// Clearing the existing list instead of assigning a new one keeps the same List object, so
		// code already holding a reference to Config.AllMissions sees the refreshed contents.
		if(Config.AllMissions != null){

			// The Count check only skips calling Clear on an empty list; the result is the same
			// either way.
			if(Config.AllMissions.Count > 0){

				Config.AllMissions.Clear();

			}

		} else {

			// Reached on the first call, or whenever the field is null; the list must exist before
			// the first Add below.
			Config.AllMissions = new List<OneMission>();

		}

		//TOWING
		OneMission oneMission1 = new OneMission();
		// The single variable oneMission1 is reused for every block. Each block starts from a new
		// OneMission, so assignments after an Add never change an entry already in the list.
		oneMission1.Id = 1;
		oneMission1.Type = Config.M_TOWING;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		// star3/starsigne3 and star2/starsigne2 each pair a threshold with a comparison sign,
		// measured in the quantity named by starmsg and starunite. In this block both thresholds
		// use '=', with 2 and 1 stars collected.
		oneMission1.star3 = 2;		
		oneMission1.star2 = 1;

		oneMission1.starunite = ""; // undefined or ""
		oneMission1.starsigne2 = "=";
		oneMission1.starsigne3 = "=";

		oneMission1.starmsg = "Stars collected";
		oneMission1.line1 = "Towing Car";
		oneMission1.line2 = "Towing Broken Down Car";
		oneMission1.introCam1 = "Go to a broken car";
		oneMission1.introCam2 = "connect the car with a rope";
		oneMission1.introCam3 = "And tow it to the base";
		// When a mission with this flag is launched, ManageMission calls SetForceGyro(true) on the
		// player's GyroManage. Missions 1, 8, 11, 12, 17 and 20 set it.
		oneMission1.isGyrophare = true;

		Config.AllMissions.Add(oneMission1);



		//OFFROAD CHASE
		oneMission1 = new OneMission();
		oneMission1.Id = 2;
		oneMission1.Type = Config.M_OFFROAD_CHASE;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;

		// Only star2 is set here (45 sec), so star3 keeps its default value. Mission 9 has the
		// same shape with 40 sec.
		oneMission1.star2 = 45;
		
		oneMission1.starmsg = "Time";
		oneMission1.starunite = "sec"; // undefined or ""
		oneMission1.starsigne2 = "=";
		oneMission1.starsigne3 = "=";

		oneMission1.line1 = "Offroad Chase";
		oneMission1.line2 = "";
		oneMission1.introCam1 = "Chase and stop the car";
		oneMission1.introCam2 = "Using force if needed";    
		oneMission1.introCam3 = "Good Luck!";
		oneMission1.opt1 = 0;    //1=VIP

		Config.AllMissions.Add(oneMission1);


		//OBSTACLE COURSE 1
		oneMission1 = new OneMission();
		oneMission1.Id = 3;
		oneMission1.Type = Config.M_OBSTACLE_COURSE;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 2;		
		oneMission1.star2 = 1;
		
		oneMission1.starmsg = "Stars collected";
		oneMission1.starsigne3 = "=";
		oneMission1.starsigne2 = "=";
		oneMission1.starunite = ""; // undefined or ""

		oneMission1.line1 = "Obstacle Course";
		oneMission1.line2 = "Finish the course";
		oneMission1.introCam1 = "Get the stars";
		oneMission1.introCam2 = "and finish the obstacle course";    
		oneMission1.introCam3 = "without crashing";

		Config.AllMissions.Add(oneMission1);



		//SPEED TRAP 1
		oneMission1 = new OneMission();
		// Speed trap sets star3 (50) below star2 (60) for a time in seconds, and sets neither sign
		// string, so both signs keep their defaults. Mission 10 repeats this block exactly; only
		// the Id differs.
		oneMission1.Id = 4;
		oneMission1.Type = Config.M_SPEED_TRAP;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 50;
		oneMission1.star2 = 60;
		
		oneMission1.starmsg = "Time";
		oneMission1.starunite = "sec"; // undefined or ""

		oneMission1.line1 = "Speed Trap";
		oneMission1.introCam1 = "Finish the course";
		oneMission1.introCam2 = "Stick to the speed of checkpoints";    
		oneMission1.introCam3 = "Good Luck!";

		Config.AllMissions.Add(oneMission1);



		//CARGO 1
		oneMission1 = new OneMission();
		// Cargo entries are Ids 5 and 15. ManageMission.PreLaunchMission starts StartMission IDs 5
		// and 15 only when Config.CAR is 1, 3 or 5; otherwise it shows a message asking the player
		// to go to the garage.
		oneMission1.Id = 5;
		oneMission1.Type = Config.M_CARGO;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 3;		
		oneMission1.star2 = 2;
		
		oneMission1.starmsg = "Whole Cargo";
		oneMission1.starunite = ""; // undefined or ""
		oneMission1.starsigne2 = "=";
		oneMission1.starsigne3 = "=";
		oneMission1.line1 = "Transport Cargo";
		oneMission1.line2 = ""; // null or undefined or ""
		oneMission1.introCam1 = "Carry cargo to the destination";
		oneMission1.introCam2 = "Be careful, do not lose it";    
		oneMission1.introCam3 = "Good Luck!";
		oneMission1.opt1 = 1;   //1=VIP

		Config.AllMissions.Add(oneMission1);

		
		//RACE OPPONENT 1
		oneMission1 = new OneMission();
		oneMission1.Id = 6;
		oneMission1.Type = Config.M_RACE_OPPONENT;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		// For a race Position, a smaller number is a better place, so star3 (1) is below star2
		// (2). With '=' signs, first place matches star3 and second place matches star2.
		oneMission1.star3 = 1;		
		oneMission1.star2 = 2;

		oneMission1.starsigne3 = "=";
		oneMission1.starsigne2 = "=";
		
		oneMission1.starmsg = "Position";
		oneMission1.starunite = ""; // undefined or ""

		oneMission1.opt1 = 1;
		oneMission1.opt2 = 4;//nb opponent
		oneMission1.line1 = "Race Opponent";
		oneMission1.line2 = "Finish the Race";
		oneMission1.introCam1 = "Be the first or the second";
		oneMission1.introCam2 = "Don't miss the checkpoints";		
		oneMission1.introCam3 = "Good luck !";	
		
		Config.AllMissions.Add(oneMission1);


		//DODGE ANIMAL 1
		oneMission1 = new OneMission();
		// Mission 19 repeats this block except for opt1, which is 48 here and 35 there.
		oneMission1.Id = 7;
		oneMission1.Type = Config.M_DODGE_ANIMALS;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;

		// Animals hit is compared as '=' against 0 for star3 and '<=' against 3 for star2. For
		// example, 2 hits meets the star2 condition (2 <= 3) but not the star3 condition (2 = 0).
		oneMission1.starsigne3 = "=";
		oneMission1.starsigne2 = "<=";
		
		oneMission1.star3 = 0;		
		oneMission1.star2 = 3;
		
		oneMission1.starmsg = "Animals hit";
		oneMission1.starunite = ""; // undefined or ""
		oneMission1.line1 = "Dodge Animals";
		oneMission1.line2 = "Don't knock down the animals";
		oneMission1.introCam1 = "Go to the goal before time's up";
		oneMission1.introCam2 = "Don't hit the animals";
		oneMission1.introCam3 = "Drive safely !";	
		oneMission1.opt1 = 48;
		
		Config.AllMissions.Add(oneMission1);


		//WOLFS 1
		oneMission1 = new OneMission();
		// Wolfs uses a time in seconds with star3 0 and star2 90 and no sign strings, so both
		// comparisons keep their default values.
		oneMission1.Id = 8;
		oneMission1.Type = Config.M_WOLFS;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 0;		
		oneMission1.star2 = 90;
		
		oneMission1.starmsg = "Time";
		oneMission1.starunite = "sec"; // undefined or ""
		oneMission1.line1 = "Wolfs";
		oneMission1.line2 = "Get the Wolves out of the property";
		oneMission1.introCam1 = "Get the Wolves out of the property";
		oneMission1.introCam2 = "by driving next to them";
		oneMission1.introCam3 = "But don't hurt them !";
		oneMission1.opt1 = 1;//VIP
		oneMission1.isGyrophare = true;
		
		Config.AllMissions.Add(oneMission1);


		//OFFROAD CHASE
		oneMission1 = new OneMission();
		// Same definition as mission 2 except that star2 is 40 instead of 45.
		oneMission1.Id = 9;
		oneMission1.Type = Config.M_OFFROAD_CHASE;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;

		oneMission1.star2 = 40;
		
		oneMission1.starmsg = "Time";
		oneMission1.starunite = "sec"; // undefined or ""
		oneMission1.starsigne2 = "=";
		oneMission1.starsigne3 = "=";
		
		oneMission1.line1 = "Offroad Chase";
		oneMission1.line2 = "";
		oneMission1.introCam1 = "Chase and stop the car";
		oneMission1.introCam2 = "Using force if needed";    
		oneMission1.introCam3 = "Good Luck!";
		oneMission1.opt1 = 0;    //1=VIP?
		
		Config.AllMissions.Add(oneMission1);


		//SPEED TRAP 1
		oneMission1 = new OneMission();
		oneMission1.Id = 10;
		oneMission1.Type = Config.M_SPEED_TRAP;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 50;
		oneMission1.star2 = 60;
		
		oneMission1.starmsg = "Time";
		oneMission1.starunite = "sec"; // undefined or ""
		
		oneMission1.line1 = "Speed Trap";
		oneMission1.introCam1 = "Finish the course";
		oneMission1.introCam2 = "Stick to the speed of checkpoints";    
		oneMission1.introCam3 = "Good Luck!";
		
		Config.AllMissions.Add(oneMission1);



		//WRONG WAY 1
		oneMission1 = new OneMission();
		// This block leaves HasSB and TypeSB unset, so they keep OneMission's defaults instead of
		// false and Config.SB_NONE.
		oneMission1.Id = 11;
		oneMission1.Type = Config.M_WRONG_WAY;

		// Collision count uses '=' against 0 for star3 and '<=' against 2 for star2. For example,
		// 1 collision satisfies only the star2 condition.
		oneMission1.star3 = 0;		
		oneMission1.star2 = 2;

		oneMission1.starsigne3 = "=";
		oneMission1.starsigne2 = "<=";
		
		oneMission1.starmsg = "Collision Cars";
		oneMission1.starunite = ""; // undefined or ""
		oneMission1.opt1 = 0; //undefined or ""
		oneMission1.opt2 = 3; //undefined or ""
		oneMission1.line1 = "Wrong Way";
		oneMission1.line2 = "Dodge the cars";
		oneMission1.introCam1 = "Go to the end of the road";
		oneMission1.introCam2 = "Dodge the cars";    
		oneMission1.introCam3 = "Good Luck!";
		oneMission1.isGyrophare = true;
		
		Config.AllMissions.Add(oneMission1);


		//RESCUE MISSION
		oneMission1 = new OneMission();
		// Missions 12 and 17 are identical apart from Id: same thresholds, opt1 30, opt2 40 and
		// opt3 1.
		oneMission1.Id = 12;
		oneMission1.Type = Config.M_RESCUE_MISSION;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 2;		
		oneMission1.star2 = 1;
		
		oneMission1.starmsg = "Stars collected";
		oneMission1.starsigne3 = "=";
		oneMission1.starsigne2 = "=";
		oneMission1.starunite = ""; // undefined or ""
		oneMission1.line1 = "Rescue Mission";
		oneMission1.line2 = ""; // undefined or ""
		oneMission1.introCam1 = "A hiker needs help";
		oneMission1.introCam2 = "Use your car to save her";    
		oneMission1.introCam3 = "And take to a safe place";
		oneMission1.opt1 = 30;
		oneMission1.opt2 = 40;
		oneMission1.isGyrophare = true;
		oneMission1.opt3 = 1; // 1=VIP // 0=Offroad
		
		Config.AllMissions.Add(oneMission1);


		//MISSION SLALOM

		oneMission1 = new OneMission();
		// Slaloms 13 and 16 differ only in star2 (45 versus 50 sec). Both keep opt1 at 0 and leave
		// star3 at its default.
		oneMission1.Id = 13;
		oneMission1.Type = Config.M_SLALOM;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star2 = 45;
		
		oneMission1.starmsg = "Time";
		oneMission1.starunite = "sec"; // undefined or ""
		oneMission1.opt1 = 0;    //0=SLALOM
		oneMission1.line1 = "Time Trial";
		oneMission1.line2 = "Finish the Slalom";
		oneMission1.introCam1 = "Finish the course";
		oneMission1.introCam2 = "as fast as possible";    
		oneMission1.introCam3 = "Don't touch the cones !";

		Config.AllMissions.Add(oneMission1);



		//MISSION COPTER

		oneMission1 = new OneMission();
		// opt1 and opt2 carry the same numbers as star3 and star2 (30 and 45). Mission 24 repeats
		// all four numbers with different texts.
		oneMission1.Id = 14;
		oneMission1.Type = Config.M_COPTER;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 30;		
		oneMission1.star2 = 45;
		
		oneMission1.starmsg = "Max Distance";
		oneMission1.starunite = "m"; // undefined or ""
		oneMission1.line1 = "Copter Chase";
		oneMission1.line2 = "";
		oneMission1.introCam1 = "Follow the Police Copter";
		oneMission1.introCam2 = "Don't get outrun";    
		oneMission1.introCam3 = "Good Luck !";	
		oneMission1.opt1 = 30;
		oneMission1.opt2 = 45;

		Config.AllMissions.Add(oneMission1);


		//CARGO 2
		oneMission1 = new OneMission();
		oneMission1.Id = 15;
		oneMission1.Type = Config.M_CARGO;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 3;		
		oneMission1.star2 = 2;
		
		oneMission1.starmsg = "Whole Cargo";
		oneMission1.starunite = ""; // undefined or ""
		oneMission1.starsigne2 = "=";
		oneMission1.starsigne3 = "=";
		oneMission1.line1 = "Transport Cargo";
		oneMission1.line2 = ""; // null or undefined or ""
		oneMission1.introCam1 = "Carry cargo to the destination";
		oneMission1.introCam2 = "Be careful, do not lose it";    
		oneMission1.introCam3 = "Good Luck!";
		oneMission1.opt1 = 1;   //1=VIP
		
		Config.AllMissions.Add(oneMission1);


		//SLALOM 2
		
		oneMission1 = new OneMission();
		oneMission1.Id = 16;
		oneMission1.Type = Config.M_SLALOM;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star2 = 50;
		
		oneMission1.starmsg = "Time";
		oneMission1.starunite = "sec"; // undefined or ""
		oneMission1.opt1 = 0;    //0=SLALOM
		oneMission1.line1 = "Time Trial";
		oneMission1.line2 = "Finish the Slalom";
		oneMission1.introCam1 = "Finish the course";
		oneMission1.introCam2 = "as fast as possible";    
		oneMission1.introCam3 = "Don't touch the cones !";
		
		Config.AllMissions.Add(oneMission1);


		//RESCUE MISSION
		oneMission1 = new OneMission();
		oneMission1.Id = 17;
		oneMission1.Type = Config.M_RESCUE_MISSION;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 2;		
		oneMission1.star2 = 1;
		
		oneMission1.starmsg = "Stars collected";
		oneMission1.starsigne3 = "=";
		oneMission1.starsigne2 = "=";
		oneMission1.starunite = ""; // undefined or ""
		oneMission1.line1 = "Rescue Mission";
		oneMission1.line2 = ""; // undefined or ""
		oneMission1.introCam1 = "A hiker needs help";
		oneMission1.introCam2 = "Use your car to save her";    
		oneMission1.introCam3 = "And take to a safe place";
		oneMission1.opt1 = 30;
		oneMission1.opt2 = 40;
		oneMission1.isGyrophare = true;
		oneMission1.opt3 = 1; // 1=VIP // 0=Offroad
		
		Config.AllMissions.Add(oneMission1);


		//OBSTACLE COURSE 2
		oneMission1 = new OneMission();
		// Same settings as mission 3. Mission 23 again differs only in line1.
		oneMission1.Id = 18;
		oneMission1.Type = Config.M_OBSTACLE_COURSE;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 2;		
		oneMission1.star2 = 1;
		
		oneMission1.starmsg = "Stars collected";
		oneMission1.starsigne3 = "=";
		oneMission1.starsigne2 = "=";
		
		oneMission1.starunite = ""; // undefined or ""
		oneMission1.line1 = "Obstacle Course";
		oneMission1.line2 = "Finish the course";
		oneMission1.introCam1 = "Get the stars";
		oneMission1.introCam2 = "and finish the obstacle course";    
		oneMission1.introCam3 = "without crashing";
		
		Config.AllMissions.Add(oneMission1);


		//DODGE ANIMAL 2
		oneMission1 = new OneMission();
		oneMission1.Id = 19;
		oneMission1.Type = Config.M_DODGE_ANIMALS;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.starsigne3 = "=";
		oneMission1.starsigne2 = "<=";
		
		oneMission1.star3 = 0;		
		oneMission1.star2 = 3;
		
		oneMission1.starmsg = "Animals hit";
		oneMission1.starunite = ""; // undefined or ""
		oneMission1.line1 = "Dodge Animals";
		oneMission1.line2 = "Don't knock down the animals";
		oneMission1.introCam1 = "Go to the goal before time's up";
		oneMission1.introCam2 = "Don't hit the animals";
		oneMission1.introCam3 = "Drive safely !";	
		oneMission1.opt1 = 35;
		
		Config.AllMissions.Add(oneMission1);


		//TOWING 2
		oneMission1 = new OneMission();
		// Identical to mission 1 apart from Id.
		oneMission1.Id = 20;
		oneMission1.Type = Config.M_TOWING;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 2;		
		oneMission1.star2 = 1;

		oneMission1.starunite = ""; // undefined or ""
		oneMission1.starsigne2 = "=";
		oneMission1.starsigne3 = "=";
		
		oneMission1.starmsg = "Stars collected";
		oneMission1.line1 = "Towing Car";
		oneMission1.line2 = "Towing Broken Down Car";
		oneMission1.introCam1 = "Go to a broken car";
		oneMission1.introCam2 = "connect the car with a rope";
		oneMission1.introCam3 = "And tow it to the base";
		oneMission1.isGyrophare = true;
		
		Config.AllMissions.Add(oneMission1);


		//MISSION TRAFFIC LIGHT

		oneMission1 = new OneMission();
		// Uses the Config.M_OFFROAD_CHASE type, as missions 2 and 9 do. Unlike them, it is scored
		// on stars collected (thresholds 2 and 1, both '=') and sets opt1 to 3 instead of 0.
		oneMission1.Id = 21;
		oneMission1.Type = Config.M_OFFROAD_CHASE;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 2;		
		oneMission1.star2 = 1;
		
		oneMission1.starmsg = "Stars collected";
		oneMission1.starunite = ""; // undefined or ""
		oneMission1.starsigne2 = "=";
		oneMission1.starsigne3 = "=";
		oneMission1.line1 = "Traffic Light";
		oneMission1.line2 = "Chase and arrest the car";
		oneMission1.introCam1 = "Running the red light";
		oneMission1.introCam2 = "Chase and arrest the car";    
		oneMission1.introCam3 = "Using force if needed";
		oneMission1.opt1 = 3;    
		
		Config.AllMissions.Add(oneMission1);



		//MISSION PIMP01

		oneMission1 = new OneMission();
		// Uses the Config.M_SLALOM type with opt1 set to 1, where slaloms 13 and 16 use 0. Its
		// star2 of 45 sec matches mission 13.
		oneMission1.Id = 22;
		oneMission1.Type = Config.M_SLALOM;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star2 = 45;
		
		oneMission1.starmsg = "Time";
		oneMission1.starunite = "sec"; // undefined or ""
		oneMission1.opt1 = 1;   
		oneMission1.line1 = "Pimp my ride 2";
		oneMission1.line2 = "Finish the Slalom";
		oneMission1.introCam1 = "Your car has been Pimp";
		oneMission1.introCam2 = "Speed is very high (240 km/h)";    
		oneMission1.introCam3 = "Don't touch the grass !";
		
		Config.AllMissions.Add(oneMission1);


		//OBSTACLE COURSE 3
		oneMission1 = new OneMission();
		oneMission1.Id = 23;
		oneMission1.Type = Config.M_OBSTACLE_COURSE;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 2;		
		oneMission1.star2 = 1;
		
		oneMission1.starmsg = "Stars collected";
		oneMission1.starsigne3 = "=";
		oneMission1.starsigne2 = "=";
		
		oneMission1.starunite = ""; // undefined or ""
		oneMission1.line1 = "Obstacle Course 2";
		oneMission1.line2 = "Finish the course";
		oneMission1.introCam1 = "Get the stars";
		oneMission1.introCam2 = "and finish the obstacle course";    
		oneMission1.introCam3 = "without crashing";
		
		Config.AllMissions.Add(oneMission1);


		//MISSION COPTER 2

		oneMission1 = new OneMission();
		oneMission1.Id = 24;
		oneMission1.Type = Config.M_COPTER;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		
		oneMission1.star3 = 30;		
		oneMission1.star2 = 45;
		
		oneMission1.starmsg = "Max Distance";
		oneMission1.starunite = "m"; // undefined or ""
		oneMission1.line1 = "Police Copter Chase 3";
		oneMission1.line2 = "Follow the Police Copter";
		oneMission1.introCam1 = "Training to keep up with helicopter";
		oneMission1.introCam2 = "during police chases !";    
		oneMission1.introCam3 = "Don't get outrun";	
		oneMission1.opt1 = 30;
		oneMission1.opt2 = 45;
		
		Config.AllMissions.Add(oneMission1);




		//MISSION DESTROY

		oneMission1 = new OneMission();
		// The only block with a '>=' sign. Destroying all 9 objects matches star3, and 7 or more
		// matches star2; for example, 8 objects destroyed meets only the star2 condition.
		oneMission1.Id = 25;
		oneMission1.Type = Config.M_DESTROY;
		oneMission1.HasSB = false;
		oneMission1.TypeSB = Config.SB_NONE;
		oneMission1.star3 = 9;		
		oneMission1.star2 = 7;
		oneMission1.starmsg = "Objects destroyed";
		oneMission1.starunite = "";
		oneMission1.starsigne3 = "=";
		oneMission1.starsigne2 = ">=";
		oneMission1.line1 = "Clear the road";
		oneMission1.line2 = "Destroy all of the objects around you";
		oneMission1.introCam1 = "Remove all the objects";
		oneMission1.introCam2 = "to clear the road";
		oneMission1.introCam3 = "Go !";
		
		// After this Add the list holds 25 entries, so ManageMission's tabStar gets 25 slots, read
		// from PlayerPrefs keys mission_1 to mission_25.
		Config.AllMissions.Add(oneMission1);

	}
	
}
