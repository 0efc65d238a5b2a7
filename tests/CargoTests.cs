/*
 * Plays the cargo and towing missions end to end and checks score, star rating, game step and
 * heads-up text. Each theory builds its mission prefab in code and points every trigger piece back
 * at its mission component. It then enters the mission marker, waits 1.6 s and clicks launch. Each
 * data row pairs a count of lost barrels or collected stars with the rating expected at the end.
 */
using UnityEngine;
using Xunit;

public class CargoTests
{
	// mission 5 with car 3: cargo placed, barrels lost once each, all lost fails, base rates by barrels left
	[Theory]
	[InlineData(0, 3)]
	[InlineData(1, 2)]
	[InlineData(2, 1)]
	[InlineData(3, 0)]
	public void CargoDelivered(int lost, int stars)
	{
		Play.Game();
		Config.CAR = 3;
		// After launch, Load and EndMission are looked up again by name rather than through these
		// locals, so the names given here must match those Find calls.
		GameObject r = Host.Asset("mission/M5-prefab"), c = GameScene.Obj("Cargo", r), load = GameScene.Obj("Load", r), end = GameScene.Obj("EndMission", r);
		c.AddComponent<AudioSource>();
		var m = c.AddComponent<CargoMission>();
		m.posCargo = new Vector3[6];
		// Slot i is (0, i, -i). With Config.CAR at 3, the load is expected unparented at slot 3,
		// which is (0, 3, -3) in the player's frame.
		for (int i = 0; i < 6; i++) m.posCargo[i] = new Vector3(0, i, -i);
		m.cargo = load; m.zone = GameScene.Obj("Zone", r); m.EndMission = end; m.wholeBarrels = 3;
		for (int i = 0; i < 3; i++) GameScene.Box(GameScene.Obj("Barrel" + i, load), true).gameObject.AddComponent<throwBarrel>().mission = m;
		GameScene.Box(end, true).gameObject.AddComponent<EndMissionCargo>().myMission = m;
		GameScene.Drive(GameObject.Find("Mission5").transform);
		Host.Run(1.6f);
		GameScene.Click("onClickLaunchMission");
		Host.Frame();
		Transform cargo = GameObject.Find("Load").transform;
		Assert.Null(cargo.parent);
		Assert.True(cargo.position == GameScene.Player.transform.TransformPoint(new Vector3(0, 3, -3)));
		var ground = new GameObject("Ground") { layer = 9 }.AddComponent<BoxCollider>();
		for (int i = 0; i < lost; i++)
		{
			Collider b = GameObject.Find("Barrel" + i).GetComponent<Collider>();
			// Each barrel meets the layer-9 ground twice, yet the score may fall by only one, so a
			// barrel counts as lost once: lost = 2 leaves a score of 1 and 1 star.
			Host.Trigger(b, ground);
			Host.Trigger(b, ground);
		}
		Assert.Equal(3f - lost, Config.currentScore);
		end = GameObject.Find("EndMission");
		GameScene.Drive(end.transform);
		Assert.Equal(stars, Config.winNbStar);
		if (lost == 3)
		{
			Assert.Equal(Config.STEP_LOSTING_MISSION, Config.Step);
			Assert.Equal("You lost all cargo", GameScene.Hud.failedExplication);
			return;
		}
		Assert.Equal(Config.STEP_WINNING_MISSION, Config.Step);
		Assert.Equal("Whole Cargo : " + (3 - lost) + " ", GameScene.Hud.topLeftText);
		GameScene.Click("onClickWinEndMission");
		// Entering the end zone again after leaving the win screen must leave the mission step at
		// STEP_INIT.
		GameScene.Drive(end.transform);
		Assert.Equal(Config.STEP_INIT, Config.MissionStep);
	}

	// mission 1: tie the broken car, collect stars, tow it to the base
	[Theory]
	[InlineData(2, 3)]
	[InlineData(1, 2)]
	[InlineData(0, 1)]
	public void Towing(int n, int stars)
	{
		Play.Game();
		GameObject r = Host.Asset("mission/M1-prefab"), t = GameScene.Obj("Towing", r), car = GameScene.Obj("Broken", r), bs = GameScene.Obj("Base", r);
		t.AddComponent<AudioSource>();
		var m = t.AddComponent<TowingMission>();
		m.brokenCar = car; m.myBase = bs.transform;
		GameScene.Box(GameScene.Obj("Rope", car), true).gameObject.AddComponent<towingRope>().myMission = m;
		for (int i = 0; i < 2; i++) GameScene.Box(GameScene.Obj("S" + i, r), true).gameObject.AddComponent<towingStar>().myMission = m;
		GameScene.Box(bs, true).gameObject.AddComponent<EndMissionTow>().myMission = m;
		GameScene.Drive(GameObject.Find("Mission1").transform);
		Host.Run(1.6f);
		GameScene.Click("onClickLaunchMission");
		Host.Frame();
		Write hud = GameScene.Hud;
		Assert.Equal("Go to a broken car", hud.topLeftText);
		Assert.Same(GameObject.Find("Broken").transform, hud.beacon);
		bs = GameObject.Find("Base");
		// Reaching the base before the rope is tied must not end the mission; the step stays at
		// playing.
		GameScene.Drive(bs.transform);
		Assert.Equal(Config.STEP_PLAYING_MISSION, Config.Step);
		GameScene.Drive(GameObject.Find("Rope").transform);
		Transform p = GameScene.Player.transform, rope = GameObject.Find("ROPECAR").transform;
		Assert.Same(bs.transform, hud.beacon);
		for (int i = 0; i < n; i++)
		{
			GameObject s = GameObject.Find("S" + i);
			GameScene.Drive(s.transform);
			// Each star is driven into twice but counts once. Touching the rope a second time must
			// leave the score at n.
			GameScene.Drive(s.transform);
		}
		GameScene.Drive(GameObject.Find("Rope").transform);
		Assert.Equal(n, Config.currentScore);
		p.position += new Vector3(10, 0, 0);
		Host.Frame();
		// One frame after the player moves 10 units, the rope object must sit 6 units behind the
		// player along its forward axis.
		Assert.True(rope.position == p.position - p.forward * 6);
		GameScene.Drive(bs.transform);
		// The rating is the number of collected stars plus one: n = 2 gives 3 stars, and n = 0
		// gives 1.
		Assert.Equal(stars, Config.winNbStar);
		Assert.Equal(Config.STEP_WINNING_MISSION, Config.Step);
		GameScene.Click("onClickWinEndMission");
		Host.Frame();
		// The rope object must be gone once the win screen is left.
		Assert.False(rope);
	}
}
