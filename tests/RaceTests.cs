/*
 * Checks the racing code in three scenes: a full mission-6 race built by hand under the mission
 * prefab, one AI car following a two-point check chain, and a waypoint holder that adds, grounds,
 * chains and deletes its points. Cross fires trigger contacts between an AI car's collider and the
 * race checkpoints in order, so laps are counted without driving. Each test first resets the
 * game's statics through Play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Looked up by name on every use instead of being cached.
	/// </summary>
	static RaceCheckpoint race => GameObject.Find("Race").GetComponent<RaceCheckpoint>();
	static void Cross(AIMain ai, int n, int from = 0)
	{
		// Index i % 3 wraps over the three checkpoint colliders, so Cross(ai, 2, 1) hits C2 then
		// C3, and Cross(ai, 6) hits each checkpoint twice, which is two full laps.
		for (int i = from; i < from + n; i++) Host.Trigger(race.GetComponentsInChildren<Collider>()[i % 3], ai.GetComponentInChildren<Collider>());
	}

	// race against three AI cars, mission 6 over two laps.
	[Fact]
	public void RaceAgainstAICars()
	{
		Play.Game();
		// Index 5 is mission 6, and opt1 2 sets the two laps that the crossings below count.
		Config.AllMissions[5].opt1 = 2;
		GameObject root = Host.Asset("mission/M6-prefab"), r = GameScene.Obj("Race", root);
		r.AddComponent<AudioSource>();
		var rc = r.AddComponent<RaceCheckpoint>();
		CheckWarn prev = null;
		for (int i = 1; i <= 3; i++)
		{
			// Checkpoints C1 to C3 sit at x 1800 and z 600, 700 and 800. Each is linked to the one
			// before it, and the first becomes the race's firstCheck.
			GameObject c = GameScene.At(GameScene.Obj("C" + i, r), 1800, 0, 500 + 100 * i);
			GameScene.Box(c, true, 8);
			c.AddComponent<MeshRenderer>();
			var w = c.AddComponent<CheckWarn>();
			w.StayActive = true;
			w.previousCheck = prev;
			if (prev) prev.nextCheck = w; else rc.firstCheck = w;
			prev = w;
		}
		var path = GameScene.At(GameScene.Obj("P", root), 1800, 0, 900).AddComponent<AIChecks>();
		rc.AIcars = new AIMain[3];
		for (int i = 0; i < 3; i++)
		{
			// The AI cars start at z 590, 545 and 500, and all of them follow the single AIChecks
			// point P.
			GameObject ai = GameScene.At(GameScene.Obj("AI" + i, root), 1800, 0, 590 - 45 * i);
			GameScene.Box(GameScene.Obj("Col", GameScene.Obj("Body", ai), 12), true);
			ai.AddComponent<CarControl>();
			(rc.AIcars[i] = ai.AddComponent<AIMain>()).firstCheck = path;
		}
		GameScene.Drive(GameObject.Find("Mission6").transform);
		Host.Run(1.6f);
		GameScene.Click("onClickLaunchMission");
		Host.Frame();
		AIMain[] ais = race.AIcars;
		CheckWarn[] cs = race.GetComponentsInChildren<CheckWarn>();
		Assert.Equal(3f, Config.currentScore2);
		Assert.Same(cs[0].transform, GameScene.Hud.beacon);
		Cross(ais[0], 1);
		// One AI has already crossed C1. Placing the player at z 595, ahead of every AI start,
		// takes currentScore2 from 3 to 2.
		GameScene.Player.transform.position = new Vector3(1800, 0, 595);
		Host.Frame();
		Assert.Equal(2f, Config.currentScore2);
		foreach (var c in cs) GameScene.Drive(c);
		Assert.Equal(1f, Config.currentScore);
		Assert.Same(cs[0].transform, GameScene.Hud.beacon);
		// C2 and C3 complete the first AI's first lap, which is not yet its goal. Three more
		// crossings finish lap two.
		Cross(ais[0], 2, 1);
		Assert.False(ais[0].isGoal);
		Cross(ais[0], 3);
		Assert.True(ais[0].isGoal);
		// Lap two is index 1 of AIPassCheckByTour, recorded on the last checkpoint.
		Assert.Contains(ais[0], cs[2].AIPassCheckByTour[1].listAiCar);
		foreach (var c in cs) GameScene.Drive(c);
		// The player finishes behind that AI, which gives two stars and position 2 in the win box.
		Assert.Equal(2, Config.winNbStar);
		Assert.Equal("Position\n2 ", GameObject.Find("WinBox").GetComponent<WinGui>().scoreText.text);
		GameScene.Click("onClickRetryMission");
		Host.Frame();
		GameScene.Click("onClickLaunchMission");
		Host.Frame();
		// After the relaunch each AI runs two laps in turn. The mission must still be playing
		// before each one, and the player is last only once all three have finished.
		foreach (var a in race.AIcars)
		{
			Assert.Equal(Config.STEP_PLAYING_MISSION, Config.Step);
			Cross(a, 6);
			Host.Frame();
		}
		Assert.Equal("Your are the last", GameObject.Find("LostBox").GetComponent<LostGui>().reasonText.text);
	}

	// AIMain drives its CarControl along the AIChecks chain and stops where it ends.
	[Fact]
	public void AIDrivesAlongItsChecks()
	{
		Play.Fresh();
		GameObject car = GameScene.Obj("AI");
		var cc = car.AddComponent<CarControl>();
		var ai = car.AddComponent<AIMain>();
		AIChecks a = GameScene.At(new GameObject("a"), 20, 0, 0).AddComponent<AIChecks>(), b = GameScene.At(new GameObject("b"), 20, 0, 40).AddComponent<AIChecks>();
		a.gameObject.AddComponent<Waypoint>().percentspeed = 50;
		b.gameObject.AddComponent<Waypoint>().percentspeed = 80;
		a.nextId = b;
		ai.firstCheck = a;
		car.SetActive(true);
		Host.Frame();
		// From the origin, check a lies straight to the right, so steering is full. Motor 0.5
		// comes from a's percentspeed of 50.
		Assert.Equal(new[] { 1f, 0.5f, 0 }, new[] { cc.steerInput, cc.motorInput, cc.brakeInput });
		car.transform.position = new Vector3(15, 0, 0);
		Host.Run(0.04f);
		// At x 15, 5 short of a, the car already aims at b. Five across and 40 ahead gives about
		// 7.1 degrees, and divided by 35 that is about 0.20. The motor follows b's 80.
		Assert.Equal(Mathf.Atan2(5, 40) * Mathf.Rad2Deg / 35, cc.steerInput, 4);
		Assert.Equal(0.8f, cc.motorInput);
		Assert.False(ai.inOUT);
		// Stepping onto b, the end of the chain, and then moving away sets inOUT, after which the
		// car brakes with no throttle.
		car.transform.position = new Vector3(20, 0, 35);
		Host.Frame();
		car.transform.position = Vector3.zero;
		Host.Frame();
		Assert.True(ai.inOUT);
		Assert.Equal(new[] { 0f, 1 }, new[] { cc.motorInput, cc.brakeInput });
	}

	// waypoint paths in a bare scene.
	[Fact]
	public void WaypointPaths()
	{
		Play.Fresh();
		GameObject g = GameScene.Obj("Holder"), way = Host.Asset("way");
		way.AddComponent<Waypoint>();
		way.AddComponent<AIChecks>();
		var h = g.AddComponent<Waypoints_Holder>();
		h.wayinst = way;
		h.waypoints = new Waypoint[0];
		// checkRay adds w1 at the given point. addwaypoint(false) then adds w2 at w1's position
		// and turned pose, and the second checkRay adds w3.
		h.checkRay(new Vector3(0, 5, 0));
		h.waypoints[0].transform.rotation = Quaternion.Euler(0, 90, 0);
		h.addwaypoint(false);
		h.checkRay(new Vector3(10, 5, 0));
		Waypoint[] w = h.waypoints;
		Assert.Equal(new[] { "w1", "w2", "w3" }, w.Select(p => p.name));
		Assert.Equal(new Vector3(0, 5, 0), w[1].transform.position);
		Assert.Equal(90f, w[1].transform.eulerAngles.y, 3);
		GameScene.Box(new GameObject("Ground"), false, 2);
		// Only the first two points lie over the ground box, so they drop to height 1; w3 at x 10
		// keeps its height.
		h.groundall();
		Assert.Equal(new[] { 1f, 1 }, w.Take(2).Select(p => p.transform.position.y));
		Assert.Equal(new Vector3(10, 5, 0), w[2].transform.position);
		w[1].percentspeed = 60;
		h.useInreaseSpeed = h.checksMod = h.circleChecks = true;
		h.increaseX = 1.5f;
		g.SetActive(true);
		Host.Run(0.1f);
		// With increaseX at 1.5, w2's 60 becomes 90, and circleChecks links w3 back to w1.
		Assert.Equal(new[] { 150f, 90, 150 }, w.Select(p => p.percentspeed));
		Assert.Equal(new[] { w[1], w[2], w[0] }, w.Select(p => p.GetComponent<AIChecks>().nextId.GetComponent<Waypoint>()));
		h.deleteallwaypoints();
		Assert.Empty(h.waypoints);
		Assert.False(w[0]);
	}
}
