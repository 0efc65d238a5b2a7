/*
 * Runs the slalom and speed-trap missions from their start objects. Go drives to the start, waits,
 * launches and returns the launched prefab's Mission object, whose children are then looked up by
 * name. The tests assert on the HUD beacon and texts, on the win and lost boxes, and on Config's
 * score, stars and time. The speed-trap test builds its CheckMain, traps and info texts under the
 * mission prefab before launching. Mission 22 is built by GameScene.Slalom and given a grass zone.
 */
using UnityEngine;
using Xunit;

public class SlalomTests
{
	static Transform Go(int id)
	{
		GameScene.Drive(GameObject.Find("Mission" + id).GetComponent<StartMission>());
		Host.Run(1.6f);
		GameScene.Click("onClickLaunchMission");
		Host.Frame();
		// Found by name under the launched prefab rather than through the start object.
		return GameObject.Find("M" + id + "-prefab").transform.Find("Mission");
	}

	// slalom 13 from the start, clean and fast: checkpoints in turn, finish warning, 3 stars, win box.
	[Fact]
	public void SlalomIsWonCheckpointByCheckpoint()
	{
		Play.Game();
		Transform m = Go(13);
		Write hud = GameScene.Hud;
		CheckWarn c1 = m.Find("Check1").GetComponent<CheckWarn>(), c2 = m.Find("Check2").GetComponent<CheckWarn>();
		Assert.True(c1.isActive && c1.gameObject.activeSelf);
		// Only the first checkpoint is shown at launch, and the next one appears once the one
		// before it has been driven through.
		Assert.False(c2.gameObject.activeSelf);
		Assert.Equal("Finish the slalom", hud.topLeftText);
		Assert.Same(c1.transform, hud.beacon);
		// These ten seconds on the clock become the 10.0 winning time below.
		Host.Run(10);
		GameScene.Drive(c1);
		Assert.False(c1.gameObject.activeSelf);
		Assert.True(c2.isActive);
		Assert.Same(c2.transform, hud.beacon);
		GameScene.Drive(c2);
		GameScene.Drive(m.Find("Check3"));
		Clignote warn = GameObject.Find("EndMission").GetComponent<Clignote>();
		Assert.True(warn.isWarning);
		// After 0.6 seconds the finish warning has blinked its renderer off.
		Host.Run(0.6f);
		Assert.False(warn.renderer.enabled);
		Assert.Equal("Good Work !", hud.topLeftText);
		Assert.Equal(3, Config.winNbStar);
		Assert.Equal("10.0", Config.winScore);
		WinGui win = GameObject.Find("WinBox").GetComponent<WinGui>();
		Assert.True(win.box.activeSelf);
		Assert.Equal("Time\n10.0 sec", win.scoreText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("mission_13"));
	}

	// Slalom rules (mission 22, checks that stay visible): order and step guards, touches, paused stopwatch, stars on the rounded time.
	[Fact]
	public void SlalomGuardsTouchesAndStars()
	{
		Play.Game();
		GameObject ms = GameScene.Slalom(22).transform.Find("Mission").gameObject, grass = GameScene.Obj("Grass", ms);
		// StayActive keeps checks visible after they are passed.
		for (int i = 1; i <= 3; i++) ms.transform.Find("Check" + i).GetComponent<CheckWarn>().StayActive = true;
		GameScene.Box(grass, true);
		grass.AddComponent<GrassTouched>();
		Transform m = Go(22);
		Write hud = GameScene.Hud;
		CheckWarn c1 = m.Find("Check1").GetComponent<CheckWarn>(), c2 = m.Find("Check2").GetComponent<CheckWarn>();
		Collider cone = m.Find("Cone").GetComponent<Collider>(), car = GameScene.Player.GetComponent<Collider>();
		Assert.Equal("High Speed 240 km/h\nFinish the slalom", hud.topLeftText);
		// Driving Check2 first is ignored, so Check1 stays the active one.
		GameScene.Drive(c2);
		Assert.True(c1.isActive);
		Assert.False(c2.isActive);
		// During the refuel both the checkpoint and the cone contact are ignored. The two seconds
		// spent there do not count either: the 45 seconds run later show as 45.0.
		GameScene.Missions.LoadingRefuel();
		Host.Run(2);
		GameScene.Drive(c1);
		Host.Collide(cone, car, Vector3.zero);
		Assert.True(c1.isActive);
		Assert.Same(c1.transform, hud.beacon);
		Assert.Equal(0, Config.currentScore);
		GameScene.Click("onClickLoadingRefuelEnd");
		Host.Collide(cone, car, Vector3.zero);
		GameScene.Drive(m.Find("Grass"));
		// One cone touch plus the grass make currentScore 2.
		Assert.Equal(2, Config.currentScore);
		Host.Run(45, 0.04f);
		for (int i = 1; i <= 3; i++) GameScene.Drive(m.Find("Check" + i));
		// 45.0 earns two stars. After the retry, 45.1 reached in 0.1-second steps earns one, and
		// the touch count starts again at 0.
		Assert.Equal(2, Config.winNbStar);
		Assert.Equal("45.0", Config.winScore);
		GameScene.Click("onClickRetryMission");
		Host.Frame();
		GameScene.Click("onClickLaunchMission");
		// Looked up again after the relaunch.
		m = GameObject.Find("M22-prefab").transform.Find("Mission");
		Host.Run(45.1f, 0.1f);
		for (int i = 1; i <= 3; i++) GameScene.Drive(m.Find("Check" + i));
		Assert.Equal(0, Config.currentScore);
		Assert.Equal(1, Config.winNbStar);
		Assert.Equal("45.1", Config.winScore);
	}

	// speed trap 4: bounds shown, bar and colours follow the speed, right speed moves on, wrong speed fails.
	[Fact]
	public void SpeedTrapFollowsTheSpeed()
	{
		Play.Game();
		GameObject ms = GameScene.Obj("Mission", Host.Asset("mission/M4-prefab")), bar = GameScene.Obj("Bar", ms);
		ms.AddComponent<AudioSource>();
		var v = bar.AddComponent<valueProgress>();
		v.bar = GameScene.Obj("Fill", bar).transform;
		v.mesho = v.bar.gameObject.AddComponent<MeshRenderer>();
		var cm = ms.AddComponent<CheckMain>();
		cm.SpeedTrap = true;
		cm.speedBar = bar;
		cm.speedValue = v;
		cm.minSpeed = new float[] { 80, 40, 0 };
		cm.maxSpeed = new float[] { 120, 60, 200 };
		cm.trueSpeed = Color.green;
		cm.falseSpeed = Color.red;
		cm.checks = new GameObject[3];
		CheckWarn prev = null;
		for (int i = 0; i < 3; i++)
		{
			GameObject t = GameScene.Obj("Trap" + i, ms), c = cm.checks[i] = GameScene.Obj("Check", t), info = GameScene.Obj("Info", t);
			GameScene.Box(c, true, 8);
			c.AddComponent<MeshRenderer>();
			var w = c.AddComponent<CheckWarn>();
			if (prev) prev.nextCheck = w; else cm.firstCheck = w;
			prev = w;
			GameScene.Text(info, "Speed Value").gameObject.AddComponent<MeshRenderer>();
			GameScene.Text(info, "Texte").gameObject.AddComponent<MeshRenderer>();
		}
		Transform m = Go(4), i0 = m.Find("Trap0/Info"), i1 = m.Find("Trap1/Info");
		Rigidbody body = GameScene.Player.GetComponent<Rigidbody>();
		Assert.Equal("80-120", i0.Find("Speed Value").GetComponent<TextMesh>().text);
		Assert.Equal("40-60", i1.Find("Speed Value").GetComponent<TextMesh>().text);
		// 100 km/h is converted to metres per second. Inside 80-120 the bar fills to
		// (100-80)/(120-80) = 0.5, and both texts turn green.
		body.velocity = body.transform.forward * (100 / 3.6f);
		Host.Run(0.1f);
		Assert.Equal(0.5f, i0.Find("Bar/Fill").localScale.x, 3);
		Assert.Equal(Color.green, i0.Find("Speed Value").renderer.material.color);
		Assert.Equal(Color.green, i0.Find("Texte").renderer.material.color);
		body.velocity = body.transform.forward * (130 / 3.6f);
		Host.Run(0.1f);
		// 130 km/h is above the 120 limit, so the text turns red.
		Assert.Equal(Color.red, i0.Find("Texte").renderer.material.color);
		body.velocity = body.transform.forward * (100 / 3.6f);
		Host.Run(0.1f);
		// Passing trap 0 at 100 km/h moves the beacon to trap 1 and hides trap 0's info.
		GameScene.Drive(m.Find("Trap0/Check"));
		Assert.Same(m.Find("Trap1/Check"), GameScene.Hud.beacon);
		Assert.False(i0.gameObject.activeSelf);
		Assert.NotNull(i1.Find("Bar"));
		Host.Run(0.1f);
		// 100 km/h is outside trap 1's 40-60, so its value turns red and driving through the trap
		// loses the mission.
		Assert.Equal(Color.red, i1.Find("Speed Value").renderer.material.color);
		GameScene.Drive(m.Find("Trap1/Check"));
		Assert.Equal(Config.STEP_LOSTING_MISSION, Config.Step);
		Assert.Equal("You made a mistake in speed", GameScene.Hud.failedExplication);
		Assert.True(GameObject.Find("LostBox").GetComponent<LostGui>().box.activeSelf);
	}
}
