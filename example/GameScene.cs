/*
 * Builds the game scene and its Resources assets in code, and gives the example helpers to reach
 * the player, ManageMission and the HUD, and to fake a trigger entry or a button click. Build
 * clears the host and registers the assets. It then creates each root inactive through Obj, fills
 * its components' fields, queues it in a list and activates the queued roots in that order at the
 * end. The lookups at the top go by object name on every read, so they need Build to have run, and
 * Player also needs StartUp to have made the car.
 */
using UnityEngine;

/// <summary>
/// The engine's part: the game scene as Unity would load it, built in code with blank placeholders (no art),
/// and the Resources assets the scripts load. Each object is wired before it wakes, as a loaded scene is.
/// </summary>
public static class GameScene
{
	public static GameObject Player => GameObject.Find("Player");
	public static ManageMission Missions => GameObject.Find("Missions").GetComponent<ManageMission>();
	public static Write Hud => GameObject.Find("Main Camera").GetComponent<Write>();

	/// <summary>A new object under parent; a top-level one starts inactive until Wake, so it can be wired first.</summary>
	public static GameObject Obj(string name, GameObject parent = null, int layer = 0)
	{
		var g = new GameObject(name) { layer = layer };
		// Children stay active themselves and wake with their root when Build activates it; only
		// roots are switched off here.
		if (parent) g.transform.parent = parent.transform; else g.SetActive(false);
		return g;
	}
	public static GameObject At(GameObject g, float x, float y, float z) { g.transform.position = new Vector3(x, y, z); return g; }
	/// <summary>
	/// size is the edge of a cube: 8 gives an 8 x 8 x 8 box around the object's centre.
	/// </summary>
	public static BoxCollider Box(GameObject g, bool trigger, float size = 1)
	{
		var b = g.AddComponent<BoxCollider>();
		b.isTrigger = trigger;
		b.size = Vector3.one * size;
		return b;
	}
	public static TextMesh Text(GameObject parent, string name) => Obj(name, parent).AddComponent<TextMesh>();
	/// <summary>
	/// Switched off on its own, so it stays hidden after its root wakes, until a script calls
	/// SetActive(true) on it.
	/// </summary>
	public static GameObject Hidden(string name, GameObject parent) { var g = Obj(name, parent); g.SetActive(false); return g; }

	/// <summary>The player's car reaches a trigger (a marker, a checkpoint, a zone).</summary>
	public static void Drive(Component trigger) => Host.Trigger(trigger.GetComponent<Collider>(), Player.GetComponent<Collider>());
	/// <summary>
	/// SendMessage calls the named method on every script of the Missions object, the way a GUI
	/// button would.
	/// </summary>
	public static void Click(string method) => Missions.SendMessage(method);

	/// <summary>The engine's assets: the start's placeholders, cars 1 to 5, and the slalom of mission 13.</summary>
	public static void Assets()
	{
		Host.Asset("ClicButton").AddComponent<AudioSource>();
		Host.Asset("IASController");
		Host.Asset("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		Host.Asset("Admob").AddComponent<AdmobController>();
		Host.SetAsset("MainGui", new GUISkin());
		for (int i = 1; i <= 5; i++) Car(Host.Asset("car/Car" + i));
		// Mission 13's slalom is registered as mission/M13-prefab with the default three
		// checkpoints.
		Slalom(13);
	}

	static void Car(GameObject car)
	{
		// Layer 8 is the layer the StartMission and EndMission triggers test for, so the car and
		// its wheels sit on it.
		car.layer = 8;
		car.AddComponent<Rigidbody>();
		Box(car, false, 2);
		var control = car.AddComponent<CarControl>();
		car.AddComponent<CarPhysics>();
		car.AddComponent<PlayerMove>();
		car.AddComponent<AudioSource>();
		car.AddComponent<GyroManage>().lights = Hidden("Gyro", car);
		CarWheel[] wheels = new CarWheel[4];
		for (int i = 0; i < 4; i++)
		{
			// Even indices go left (x -0.8) and odd ones right (0.8); 0 and 1 go front (z 1.3), 2
			// and 3 go rear, matching the FL, FR, RL, RR assignment below.
			GameObject w = At(Obj("Wheel" + i, car, 8), i % 2 == 0 ? -0.8f : 0.8f, 0.3f, i < 2 ? 1.3f : -1.3f);
			w.AddComponent<WheelCollider>();
			wheels[i] = w.AddComponent<CarWheel>();
		}
		control.WheelFL = wheels[0]; control.WheelFR = wheels[1]; control.WheelRL = wheels[2]; control.WheelRR = wheels[3];
	}

	/// <summary>A slalom prefab: "Mission" with CheckMain, its checkpoint chain, cones and the EndMission warning.</summary>
	public static GameObject Slalom(int id, int checks = 3)
	{
		GameObject root = Host.Asset("mission/M" + id + "-prefab");
		GameObject mission = Obj("Mission", root);
		mission.AddComponent<AudioSource>();
		var main = mission.AddComponent<CheckMain>();
		CheckWarn previous = null;
		for (int i = 1; i <= checks; i++)
		{
			GameObject c = At(Obj("Check" + i, mission), 0, 0, 40 * i);
			Box(c, true, 8);
			c.AddComponent<MeshRenderer>();
			var check = c.AddComponent<CheckWarn>();
			check.previousCheck = previous;
			// Builds a two-way chain: with three checks, Check1 (z 40) becomes firstCheck, Check2
			// (z 80) and Check3 (z 120) follow, and Check3's nextCheck stays null as the end.
			if (previous) previous.nextCheck = check; else main.firstCheck = check;
			previous = check;
		}
		GameObject cone = At(Obj("Cone", mission), 2, 0, 60);
		Box(cone, false);
		cone.AddComponent<ConeTouched>();
		// EndMission is a sibling of Mission under the prefab root, not part of the checkpoint
		// chain.
		GameObject end = Obj("EndMission", root);
		end.AddComponent<MeshRenderer>();
		end.AddComponent<Clignote>();
		return root;
	}

	/// <summary>Loads the game scene: StartUp first (it makes the player's car), then the camera, HUD, boxes,
	/// controls, the mission markers (one a catalogue mission, 300 apart) and ManageMission.</summary>
	public static void Build()
	{
		Host.Clear();
		// Assets come before any object wakes, because the scripts load them as they wake.
		Assets();
		var order = new System.Collections.Generic.List<GameObject>();

		GameObject start = Obj("StartUp");
		// Queued first because ManageGUI.Awake and CameraMove.Start look up Player, which this car
		// setup creates.
		start.AddComponent<StartUp>().initCAR = true;
		order.Add(start);

		GameObject cam = Obj("Main Camera");
		// The tag lets Camera.main find it; the exact name matters too, since Write is looked up
		// as Main Camera.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<FlareLayer>();
		cam.AddComponent<Write>();
		cam.AddComponent<CameraMove>();
		cam.AddComponent<ControlSettings>();
		order.Add(cam);

		GameObject light = Obj("Directional light");
		light.AddComponent<Light>();
		order.Add(light);
		GameObject sky = Obj("SkyBox");
		var weather = sky.AddComponent<fixWeather>();
		weather.normSky = Obj("NormalSky", sky);
		weather.rainSky = Obj("RainSky", sky);
		weather.directionLightColor = Color.white;
		order.Add(sky);

		GameObject map = Obj("MapButton");
		map.AddComponent<MapGui>().wholeMap = Hidden("WholeMap", map);
		order.Add(map);

		GameObject loading = Obj("LoadingMissionBox");
		var loadingGui = loading.AddComponent<LoadingMissionGui>();
		// Index 0 is the intro box and 1 the refuel box, the order LoadingMissionGui uses; the
		// mission text lives inside the intro box.
		loadingGui.boxes = new[] { Hidden("Intro", loading), Hidden("Refuel", loading) };
		loadingGui.missionText = Text(loadingGui.boxes[0], "Text");
		order.Add(loading);

		GameObject win = Obj("WinBox");
		var winGui = win.AddComponent<WinGui>();
		winGui.box = Hidden("Box", win);
		winGui.scoreText = Text(winGui.box, "Score");
		winGui.stars = new[] { Obj("Star1", winGui.box), Obj("Star2", winGui.box), Obj("Star3", winGui.box) };
		order.Add(win);

		GameObject lost = Obj("LostBox");
		var lostGui = lost.AddComponent<LostGui>();
		lostGui.box = Hidden("Box", lost);
		lostGui.reasonText = Text(lostGui.box, "Reason");
		order.Add(lost);

		GameObject controls = Obj("AllControls");
		Obj("GuiControl", controls).AddComponent<ManageGUI>();
		order.Add(controls);

		GameObject stars = Obj("MainStars");
		stars.AddComponent<StarsMain>();
		for (int i = 1; i <= 3; i++) Obj("Star" + i, stars);
		order.Add(stars);

		order.Add(Obj("IASAdvertWinLost"));
		GameObject garageButton = Obj("GarageButton");
		order.Add(garageButton);
		// GarageMessage and GarageProposition are never queued, so they stay inactive after Build;
		// ManageMission gets references to them below.
		GameObject garageMessage = Obj("GarageMessage");
		GameObject proposition = Obj("GarageProposition");
		GameObject garageAnalytics = Obj("GarageAnalytics");
		garageAnalytics.AddComponent<GarageAnalytics>();
		order.Add(garageAnalytics);

		GameObject missions = Obj("Missions");
		missions.AddComponent<AudioSource>();
		GameObject[] radars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			radars[i] = Obj("Radar" + (i + 1));
			radars[i].AddComponent<AudioSource>();
			// Each radar is its own root, with a hidden Flash child for RadarFlash to show.
			radars[i].AddComponent<RadarFlash>().flash = Hidden("Flash", radars[i]);
			order.Add(radars[i]);
		}
		GameObject spawno = At(Obj("spawno", missions), 0, 0, -500);
		for (int id = 1; id <= 25; id++)
		{
			// Marker 13, for example, sits at (3900, 0, 500), spawns the car at z 530 and respawns
			// it at z 480.
			GameObject marker = At(Obj("Mission" + id, missions), 300 * id, 0, 500);
			Box(marker, true, 10);
			var sm = marker.AddComponent<StartMission>();
			sm.ID = id;
			sm.nbMission = id;
			sm.SpawnStart = At(Obj("SpawnStart", marker), 300 * id, 0, 530).transform;
			sm.ReSpawn = At(Obj("ReSpawn", marker), 300 * id, 0, 480).transform;
			sm.HideObject_M = new GameObject[0];
		}
		var manage = missions.AddComponent<ManageMission>();
		manage.StarOn = new Material();
		manage.StarOff = new Material();
		manage.Radar1 = radars[0]; manage.Radar2 = radars[1]; manage.Radar3 = radars[2];
		manage.spawno = spawno.transform;
		manage.GarageButton = garageButton;
		manage.garageMessage = garageMessage;
		manage.garageProposition = proposition;
		proposition.AddComponent<garageProposition>().manage = manage;
		order.Add(missions);

		GameObject water = At(Obj("Water"), 0, -5, 0);
		Box(water, true, 1000);
		water.AddComponent<WaterTop>();
		order.Add(water);

		// Roots wake in queue order, taking their active children with them; hidden children and
		// unqueued roots stay off.
		foreach (GameObject g in order) g.SetActive(true);
	}
}
