/*
 * Plays the rescue missions and a passenger's behaviour through the game's mission flow. Go drives
 * to a mission's start object, waits 1.6 seconds, clicks launch and runs one frame, so the mission
 * is running before any assertion. Man turns an object into a ManBrain person with a Body child
 * that can be hidden, an animator, a trigger box and a death sound. The hiker and timed tests
 * build their mission pieces under the mission prefab before launching. Each test reads the
 * outcome from Config, the HUD and the win or lost box.
 */
using UnityEngine;
using Xunit;
using static GameScene;

public class RescueTests
{
	static GameObject F(string n) => GameObject.Find(n);
	static void Go(int id) { Drive(F("Mission" + id).transform); Host.Run(1.6f); Click("onClickLaunchMission"); Host.Frame(); }
	static ManBrain Man(GameObject g, float x, float y, float z)
	{
		At(g, x, y, z);
		var body = Obj("Body", g);
		g.AddComponent<Animator>();
		Box(g, true);
		var b = g.AddComponent<ManBrain>();
		b.HidePerso = body;
		b.MAXTURN = 90;
		b.audioDeath = g.AddComponent<AudioSource>();
		return b;
	}

	// hiker rescue, mission 12
	[Fact]
	public void HikerRescue()
	{
		Play.Game();
		var root = Host.Asset("mission/M12-prefab");
		var m = Obj("Mission", root);
		var h = Obj("Hiker", root);
		m.AddComponent<AudioSource>();
		var r = m.AddComponent<RescueHicker>();
		r.hiker = Man(h, 3600, 0, 528);
		GameObject Z(string n) { var g = Obj(n, root); Box(g, true); return g; }
		Z("Close").AddComponent<closeZone>().myMission = r;
		Z("GoIn").AddComponent<goInCar>().myMission = r;
		Z("S1").AddComponent<rescueStar>().myMission = r;
		Z("S2").AddComponent<rescueStar>().myMission = r;
		r.safePlace = Z("Safe").AddComponent<EndMissionNew>().transform;
		r.safePlace.GetComponent<EndMissionNew>().myMission = r;
		Go(12);
		var b = F("Hiker").GetComponent<ManBrain>();
		var body = b.HidePerso;
		Assert.Equal(b.transform, Hud.beacon);
		// Reaching the safe place before picking up the hiker does not end the mission, and Step
		// stays 1.
		Drive(F("Safe").transform);
		Assert.Equal(1, Config.Step);
		Drive(F("Close").transform);
		Assert.Equal(2, b.stepAnim);
		var s = F("S1");
		// S1 is driven through once before it is activated and once after. The expected total of
		// 2, together with S2, counts S1 only once.
		Drive(s.transform); s.SetActive(true); Drive(s.transform); Drive(F("S2").transform);
		Assert.Equal(2f, Config.currentScore);
		// Six seconds later the hiker has boarded: stepAnim is 10 and the body is hidden.
		Host.Run(6);
		Assert.Equal(10, b.stepAnim);
		Assert.False(body.activeSelf);
		Drive(F("GoIn").transform);
		Assert.Equal("Take her to a safe place", Hud.topLeftText);
		// Delivering her shows the body again and wins with three stars, which are saved under
		// mission_12.
		Drive(F("Safe").transform);
		Assert.Equal(11, b.stepAnim);
		Assert.True(body.activeSelf);
		Assert.Equal(3, Config.winNbStar);
		Assert.Equal(Config.STEP_WINNING_MISSION, Config.Step);
		Assert.Equal(3, PlayerPrefs.GetInt("mission_12"));
	}

	// timed call-out (mission 17: opt1 30, star3 2): time out, retry with opt2 1, stop near the beacon, fewer stars when late
	[Fact]
	public void TimedCallOut()
	{
		Play.Game();
		var root = Host.Asset("mission/M17-prefab");
		var m = Obj("Mission", root);
		m.AddComponent<RescueMain>().Beacon = At(Obj("Beacon", root), 5100, 0, 630).transform;
		Go(17);
		Host.Run(1);
		Assert.Equal("Go to the plane accident location\nGo fast !!", Hud.topLeftText);
		// One second into the 30-second limit, winScore shows the 29.0 seconds that are left.
		Assert.Equal("29.0", Config.winScore);
		Assert.Equal(56f, Config.currentScore);
		// At 30.1 seconds in total the time has run out and the mission is lost.
		Host.Run(29.1f);
		Assert.Equal(Config.STEP_LOSTING_MISSION, Config.Step);
		Assert.Equal("It is too late...", F("LostBox").GetComponentInChildren<TextMesh>().text);
		// Setting opt2 to 1 switches the call-out to the car accident text on the next launch.
		Config.currentMISSION.opt2 = 1;
		Click("onClickLostEndRetry");
		Host.Frame();
		Click("onClickLaunchMission");
		Host.Frame();
		Assert.Equal("Go to the car accident location\nGo fast !!", Hud.topLeftText);
		var car = Player.GetComponent<Rigidbody>();
		car.transform.position = new Vector3(5100, 0, 599);
		Host.Frame();
		// Moving at 15 inside the beacon area keeps the mission running, and stopping there wins
		// it.
		car.transform.position = new Vector3(5100, 0, 610);
		car.velocity = car.transform.forward * 15;
		Host.Frame();
		Assert.Equal(1, Config.Step);
		car.velocity = Vector3.zero;
		Host.Frame();
		Assert.Equal(Config.STEP_WINNING_MISSION, Config.Step);
		Assert.Equal(3, Config.winNbStar);
		Click("onClickRetryMission");
		Host.Frame();
		Click("onClickLaunchMission");
		// Arriving after 28.5 of the 30 seconds earns two stars instead of three.
		Host.Run(28.5f);
		car.transform.position = new Vector3(5100, 0, 610);
		Host.Frame();
		Assert.Equal(2, Config.winNbStar);
	}

	// the passenger alone beside the player's car in free roam
	[Fact]
	public void Passenger()
	{
		Play.Game();
		var car = Player.transform;
		car.position = new Vector3(0, 3, 0);
		car.eulerAngles = new Vector3(0, 90, 0);
		var h = Obj("Hiker");
		var b = Man(h, -0.45f, 0, -1.5f);
		var d = Man(Obj("Other"), 9, 0, 9);
		h.SetActive(true);
		var a = h.GetComponent<Animator>();
		Host.Run(1.9f);
		// The person idles, starts waving at about two seconds, later reaches stepAnim 1 and then
		// idles again.
		Assert.Equal("idle3", a.state);
		Host.Run(0.2f);
		Assert.Equal("waving", a.state);
		Host.Run(2.3f);
		Assert.Equal(1, b.stepAnim);
		Host.Run(0.3f);
		Assert.Equal("idle3", a.state);
		b.GoLadder();
		// Allows up to 500 frames for the ladder walk to reach stepAnim 3, by which point he faces
		// the car's 90-degree heading within 4 degrees.
		for (int i = 0; i < 500 && b.stepAnim != 3; i++) Host.Frame();
		Assert.InRange(Mathf.DeltaAngle(h.transform.eulerAngles.y, 90), -4, 4);
		Host.Run(2);
		Assert.Equal(10, b.stepAnim);
		Assert.False(b.HidePerso.activeSelf);
		b.OutCopter();
		Assert.True(b.HidePerso.activeSelf);
		// OutCopter shows the body about 1.7 from the car. After eight seconds he has walked off
		// to between 3 and 5 away.
		Assert.Equal(1.7f, Vector3.Distance(h.transform.position, car.position), 1);
		Host.Run(8);
		Assert.Equal(12, b.stepAnim);
		Assert.InRange(Vector3.Distance(h.transform.position, car.position), 3, 5);
		d.gameObject.SetActive(true);
		var carBox = Player.GetComponent<Collider>();
		// After the second trigger contact the death sound has still played only once.
		Host.Trigger(d.GetComponent<Collider>(), carBox);
		Host.Trigger(d.GetComponent<Collider>(), carBox);
		Assert.Equal(-1, d.stepAnim);
		Assert.Equal("death", d.GetComponent<Animator>().state);
		Assert.Equal(1, d.audioDeath.playCount);
		Host.Run(1.1f);
		Assert.Equal(Config.STEP_LOSTING_MISSION, Config.Step);
		Assert.Equal("The hiker is dead", F("LostBox").GetComponentInChildren<TextMesh>().text);
	}
}
