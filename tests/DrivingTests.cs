/*
 * Checks how player input, the refuel stop, the garage prompt and its analytics, and water contact
 * act on the car and the game step. Each fact starts a fresh game and sets input axes, buttons or
 * Config.Step through the test host. It then advances frames or time and asserts on the car
 * controller, the HUD and the recorded analytics events.
 */
using UnityEngine;
using Xunit;

public class DrivingTests
{
	// refuel
	[Fact]
	public void RefuelShowsTheBoxThenDrivesOn()
	{
		Play.Game();
		var hud = GameScene.Hud;
		var car = GameScene.Player.GetComponent<CarControl>();
		var box = GameObject.Find("LoadingMissionBox").GetComponent<LoadingMissionGui>().boxes[1];
		GameScene.Missions.LoadingRefuel();
		Host.Axis("Vertical", 1);
		// With throttle held, after 1.7 s the gas message shows and motor input stays 0. By 1.9 s
		// the message is gone and the refuel box is up.
		Host.Run(1.7f);
		Assert.Equal("Need gas !", hud.limitText);
		Assert.False(box.activeSelf);
		Assert.Equal(0, car.motorInput);
		Host.Run(0.2f);
		Assert.False(hud.limitShown);
		Assert.True(box.activeSelf);
		GameScene.Click("onClickLoadingRefuelEnd");
		Host.Frame();
		Assert.False(box.activeSelf);
		// Ending the refuel passes the held throttle back to the motor.
		Assert.Equal(1, car.motorInput);
	}

	// garage message after 600 s of play, shown once; OK and Cancel
	[Fact]
	public void GarageMessageAfterTenMinutes()
	{
		Play.Game();
		GameObject msg = GameScene.Missions.garageMessage;
		Host.Run(599, 1);
		Assert.False(msg.activeSelf);
		// The message stays hidden after the first run and shows after the second, with exactly
		// one "10 Minutes" event logged.
		Host.Run(700, 1);
		Assert.True(msg.activeSelf);
		Assert.Single(GoogleAnalytics.Events, e => e.Contains("10 Minutes"));
		Assert.True(PlayerPrefs.HasKey("GarageMessageShowed"));
		// Both buttons are clicked in turn, so each must log its own event.
		GameScene.Click("clickOk");
		GameScene.Click("clickCancel");
		Assert.False(msg.activeSelf);
		Assert.Contains(GoogleAnalytics.Events, e => e.Contains("Select OK"));
		Assert.Contains(GoogleAnalytics.Events, e => e.Contains("Select Cancel"));
	}

	// garage analytics numbered, exit event only without actions
	[Fact]
	public void GarageAnalyticsNumbersActions()
	{
		Play.Game();
		GoogleAnalytics.Events.Clear();
		GarageAnalytics.JustExitGarage();
		GarageAnalytics.buyCarAfterMessage(0);
		GarageAnalytics.buyCarAfterMessageIAP(2);
		GarageAnalytics.ChangeColorAfterMessage(1);
		// The exit event is logged only for the first call, which comes before any action; the
		// later one adds nothing. Step numbers run 1 to 3, and each item number is its argument
		// plus one.
		GarageAnalytics.JustExitGarage();
		string a = "Event: Action After Garage Message | ";
		Assert.Equal(new[] { a + "Player Just Exit the garage without any actions |  | 0",
			a + "Action Number Step1 |  Buy a new car for Stars Number 1 | 0",
			a + "Action Number Step2 |  Buy a new car for IAP Number 3 | 0",
			a + "Action Number Step3 |  Change Color Car Number 2 | 0" }, GoogleAnalytics.Events);
	}

	// water fails in steps 1 and 5 only, for a TopWater collider on layer 8
	[Fact]
	public void WaterFailsOnlyWhileDriving()
	{
		Play.Game();
		var water = GameObject.Find("Water").GetComponent<Collider>();
		var lost = GameObject.Find("LostBox").GetComponent<LostGui>();
		GameObject top = GameScene.Obj("Top", GameScene.Player, 8);
		top.tag = "TopWater";
		var c = GameScene.Box(top, true);
		// Driving the car into the water leaves the lost box hidden; the losses below come from
		// the tagged layer-8 collider.
		GameScene.Drive(water);
		Assert.False(lost.box.activeSelf);
		foreach (int step in new[] { 1, 5 })
		{
			Config.Step = step;
			Host.Trigger(water, c);
			Assert.True(lost.box.activeSelf);
			Assert.Equal("You fell into the water", lost.reasonText.text);
			GameScene.Click("onClickLostEndRetry");
			Assert.False(lost.box.activeSelf);
		}
		// abort in free roam before any mission was entered: respawned, driving again
		Host.Trigger(water, c);
		GameScene.Click("onClickLostEndAbort");
		Assert.False(lost.box.activeSelf);
		Assert.Equal(Config.STEP_PLAYING_MISSION, Config.Step);
		// On layer 0 the collider must not cause a loss; the hidden lost box checked after mission
		// 13 covers this too.
		top.layer = 0;
		Host.Trigger(water, c);
		top.layer = 8;
		GameScene.Drive(GameObject.Find("Mission13").transform);
		// Once a mission is entered the step is loading, and water no longer fails.
		Host.Trigger(water, c);
		Assert.False(lost.box.activeSelf);
		Assert.Equal(Config.STEP_LOADING_MISSION, Config.Step);
	}

	// throttle, braking, steering, first throttle, siren, map, view
	[Fact]
	public void InputDrivesTheCar()
	{
		Play.Game();
		var car = GameScene.Player.GetComponent<CarControl>();
		var cs = GameObject.Find("Main Camera").GetComponent<ControlSettings>();
		// Both curves map an input of 1 to 0.5, so full throttle gives a motor input of 0.5.
		cs.FORWARD_CURVE.keys = cs.TURN_CURVE_WHEEL.keys = new[] { new Keyframe(0, 0), new Keyframe(1, .5f) };
		var body = GameScene.Player.GetComponent<Rigidbody>();
		body.velocity = GameScene.Player.transform.forward * 5;
		Host.Axis("Vertical", 1);
		Host.Axis("Horizontal", -1);
		Host.Frame();
		Assert.Equal(.5f, car.motorInput);
		Assert.Equal(0, car.brakeInput);
		Assert.Equal(-.7f, car.steerInput, 3);
		Config.PadMode = 2;
		Host.Axis("Vertical", -1);
		Host.Frame();
		// Reversing while moving forward at speed 5 gives negative motor input plus full brake. In
		// pad mode 2 steering halves, from −0.7 to −0.35.
		Assert.Equal(-.5f, car.motorInput);
		Assert.Equal(1, car.brakeInput);
		Assert.Equal(-.35f, car.steerInput, 3);
		body.velocity = Vector3.zero;
		Host.Frame();
		// Once the car has stopped, the brake releases.
		Assert.Equal(0, car.brakeInput);
		Config.Step = 5;
		Host.Axis("Vertical", 0);
		Host.Axis("Horizontal", 1);
		Host.Frame();
		Assert.Equal(5, Config.Step);
		// In step 5, steering alone changes neither the steer input nor the step.
		Assert.Equal(-.35f, car.steerInput, 3);
		Host.Axis("Vertical", 1);
		Host.Frame();
		// Throttle in step 5 moves the game to step 1.
		Assert.Equal(1, Config.Step);
		Assert.Equal(1, car.brakeInput);

		var gyro = GameScene.Player.GetComponent<GyroManage>();
		var gui = GameObject.Find("GuiControl").GetComponent<ManageGUI>();
		var map = GameObject.Find("MapButton").GetComponent<MapGui>().wholeMap;
		Host.Button("Brake", true);
		Host.Button("Map", true);
		Host.Run(.04f);
		// With Brake and Map pressed, the siren, its lights and the full map are on within 0.04 s,
		// and the brake texture is off.
		Assert.True(gyro.isOn && gyro.lights.activeSelf && map.activeSelf);
		Assert.False(gui.breakTextureOn);
		Host.Button("Brake", false);
		Host.Button("Brake", true);
		Host.Button("Map", false);
		Host.Frame();
		// A second Brake press turns the siren, lights and sound off. Releasing Map hides the map,
		// and the brake texture comes on.
		Assert.False(gyro.isOn || gyro.lights.activeSelf || map.activeSelf || gyro.audio.isPlaying);
		Assert.True(gui.breakTextureOn);

		Transform cam = Camera.main.transform;
		Vector3 p = GameScene.Player.transform.position;
		Host.Axis("Mouse X", 90);
		Host.Frame();
		Host.Axis("Mouse X", 0);
		// A Mouse X value of 90 for one frame swings the camera to 8 units left of the car.
		// Holding ResetView for 0.5 s brings it back to 8 units behind.
		Assert.Equal(p.x - 8, cam.position.x, 1);
		Host.Button("ResetView", true);
		Host.Run(.5f);
		Assert.Equal(p.x, cam.position.x, 1);
		Assert.Equal(p.z - 8, cam.position.z, 1);
	}

	// nothing moves outside steps 1 and 5
	[Fact]
	public void ControlsIdleOutsideDriving()
	{
		Play.Game();
		var car = GameScene.Player.GetComponent<CarControl>();
		Transform cam = Camera.main.transform;
		float x = cam.position.x;
		Config.Step = Config.STEP_WINNING_MISSION;
		Host.Axis("Vertical", 1);
		Host.Axis("Horizontal", 1);
		Host.Axis("Mouse X", 90);
		Host.Button("Brake", true);
		Host.Button("Map", true);
		Host.Frame();
		// In the winning step, none of these inputs may reach the car, the siren, the map or the
		// camera.
		Assert.Equal(0, car.motorInput + car.steerInput);
		Assert.False(GameScene.Player.GetComponent<GyroManage>().isOn);
		Assert.False(GameObject.Find("MapButton").GetComponent<MapGui>().wholeMap.activeSelf);
		Assert.Equal(x, cam.position.x);
	}
}
