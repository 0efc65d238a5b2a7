/*
 * Covers the free-roam flow: spawning, entering and launching a mission marker, refusing a cargo
 * mission for the wrong car, and the win, lose, retry, end and abort paths. Each fact starts a
 * fresh game and reads marker settings through the Marker helper, which finds a marker by its
 * number.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlowTests
{
	static StartMission Marker(int id) => GameObject.Find("Mission" + id).GetComponent<StartMission>();

	// free roam and spawn
	[Fact]
	public void StartSpawnsAtNearestMarker()
	{
		Play.Game();
		var m = GameScene.Missions;
		var p = GameScene.Player.transform;
		Assert.Equal(Marker(1).ReSpawn.position, p.position);
		Assert.True(Config.Step == 1 && Config.MissionStep == 0 && GameObject.Find("AllControls") && m.tabStar.Length == 25);
		PlayerPrefs.SetInt("mission_7", 3);
		p.position = new Vector3(2150, 0, 400);
		m.SpawnCar(null, false);
		// Stored ratings fill tabStar at index id − 1, so mission 7's rating lands in tabStar[6].
		// From (2150, 0, 400) the car respawns at marker 7.
		Assert.Equal((Marker(7).ReSpawn.position, 3), (p.position, m.tabStar[6]));
		p.position = new Vector3(0, 0, -20000);
		// Far from every marker, the car falls back to the spawno point.
		m.SpawnCar(null, false);
		Assert.Equal(m.spawno.position, p.position);
	}

	// enter and launch a mission
	[Fact]
	public void EnterAndLaunchMission13()
	{
		Play.Game();
		var s = Marker(13);
		var h = new GameObject("H");
		s.HideObject_M = new[] { h }; s.Speed_M = 30; s.CamAngleY = 20;
		var p = GameScene.Player;
		var gui = GameObject.Find("LoadingMissionBox").GetComponent<LoadingMissionGui>();
		p.transform.position = new Vector3(3900, 0, 490);
		GameScene.Drive(s);
		Assert.Equal("Event: Enter Mission | Mission 13 |  | 0", GoogleAnalytics.Events.Last());
		GameScene.Drive(Marker(12));
		// Entering a second marker while one is loading adds no event.
		Assert.Single(GoogleAnalytics.Events);
		GameScene.Click("onClickAbortMission");
		Host.Run(2);
		Assert.False(gui.boxes[0].activeSelf);
		// Aborting keeps the car where it was and returns to step 1, mission step 0.
		Assert.Equal((new Vector3(3900, 0, 490), 1, 0), (p.transform.position, Config.Step, Config.MissionStep));
		GameScene.Drive(s);
		Assert.Contains("Event: Enter Mission Again | Mission 13 | session 2 | 0", GoogleAnalytics.Events);
		Host.Run(1.4f);
		// On re-entry the loading box is still hidden at 1.4 s and shows by 1.6 s.
		Assert.False(gui.boxes[0].activeSelf);
		Host.Run(0.2f);
		Assert.Equal("Time Trial\nFinish the Slalom\nFinish the course\nas fast as possible\nDon't touch the cones !", gui.missionText.text);
		// With isGyrophare set, launching also switches the siren on.
		Config.currentMISSION.isGyrophare = true;
		GameScene.Click("onClickLaunchMission");
		Assert.True(GameObject.Find("M13-prefab") && !h.activeSelf && !gui.boxes[0].activeSelf && p.GetComponent<GyroManage>().isOn);
		// Launch applies the marker's spawn point, speed limit and camera angle.
		Assert.Equal((s.SpawnStart.position, 30f, 20f), (p.transform.position, p.GetComponent<CarControl>().maxSpeed, Camera.main.GetComponent<CameraMove>().AngleDefault));
	}

	// cargo missions need a pickup
	[Fact]
	public void CargoRefusedWithoutPickup()
	{
		Play.Game();
		Config.CAR = 2;
		GameScene.Drive(Marker(5));
		var g = GameObject.Find("GarageProposition");
		// The game step and mission step stay unchanged, and the prompt and message close within
		// 4.1 s.
		Assert.Equal((true, "You need a pickup for this mission , go to garage ?", 1, 0), (g.activeSelf, GameScene.Hud.limitText, Config.Step, Config.MissionStep));
		Host.Run(4.1f);
		Assert.False(g.activeSelf || GameScene.Hud.limitShown);
		GameScene.Drive(Marker(5));
		// Closing the prompt by hand hides both at once.
		g.GetComponent<garageProposition>().close();
		Assert.False(g.activeSelf || GameScene.Hud.limitShown);
	}

	// win, lose, retry, end, abort
	[Fact]
	public void WinLoseRetryEndAbort()
	{
		Play.Game();
		var s = Marker(13);
		var h = new GameObject("H");
		s.HideObject_M = new[] { h }; s.Speed_M = 30; s.CamAngleY = 20;
		var p = GameScene.Player;
		var c = p.GetComponent<CarControl>();
		var v = c.maxSpeed;
		var cam = Camera.main.GetComponent<CameraMove>();
		var lost = GameObject.Find("LostBox").GetComponent<LostGui>();
		var win = GameObject.Find("WinBox").GetComponent<WinGui>();
		GameScene.Drive(s);
		Host.Run(1.6f);
		GameScene.Click("onClickLaunchMission");
		var m = GameObject.Find("M13-prefab");
		p.tag = "TopWater";
		Host.Trigger(GameObject.Find("Water").GetComponent<Collider>(), p.GetComponent<Collider>());
		Assert.True(lost.box.activeSelf);
		Assert.Equal("You fell into the water", lost.reasonText.text);
		GameScene.Click("onClickLostEndRetry");
		for (int i = 0; i < 2; i++)
		{
			Assert.True(h.activeSelf && !lost.box.activeSelf && !win.box.activeSelf);
			Host.Frame();
			// The prefab from the previous attempt must be gone one frame after the retry.
			Assert.False(m);
			GameScene.Click("onClickLaunchMission");
			m = GameObject.Find("M13-prefab");
			Assert.Equal((false, 30f), (h.activeSelf, c.maxSpeed));
			Host.Run(2);
			foreach (char k in "123") GameScene.Drive(m.transform.Find("Mission/Check" + k));
			Assert.True(win.box.activeSelf && win.stars.All(x => x.activeSelf));
			// Passing all three checkpoints after 2 s gives full stars and a time text of 2.0 sec.
			Assert.Equal("Time\n2.0 sec", win.scoreText.text);
			Assert.Equal((3, 3, 3), (PlayerPrefs.GetInt("mission_13"), PlayerPrefs.GetInt("stars"), Config.STARS));
			// The first round retries from the win box; the second ends the mission.
			GameScene.Click(i == 0 ? "onClickRetryMission" : "onClickWinEndMission");
		}
		for (int i = 0; i < 2; i++)
		{
			Host.Frame();
			Assert.False(m);
			Assert.True(h.activeSelf && Config.Step == 1 && Config.MissionStep == 0 && GameScene.Missions.tabStar[12] == 3);
			// Leaving a mission restores the car's speed limit and a camera angle of 0.
			Assert.Equal((v, 0f), (c.maxSpeed, cam.AngleDefault));
			GameScene.Drive(s);
			Host.Run(1.6f);
			GameScene.Click("onClickLaunchMission");
			m = GameObject.Find("M13-prefab");
			GameScene.Click("onClickAbortMission");
			// Aborting a launched mission respawns the car at that marker's ReSpawn point.
			Assert.Equal(s.ReSpawn.position, p.transform.position);
		}
		p.transform.position = new Vector3(600, 0, 400);
		GameScene.Click("onClickAbortMission");
		// Aborting again from (600, 0, 400) respawns the car at marker 2 instead.
		Assert.Equal(Marker(2).ReSpawn.position, p.transform.position);
	}
}
