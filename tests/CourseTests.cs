/*
 * Runs two rating missions whose stars and finish triggers are built in code. The obstacle course
 * replays mission 3 with 2, 1 and 0 collected stars and finally a crash, retrying between rounds.
 * The follow test plays mission 18 once.
 */
using UnityEngine;
using Xunit;

public class CourseTests
{
	// obstacle course (mission 3): stars once each, rating by stars, retry, crash, no finish after a crash
	[Fact]
	public void ObstacleCourseRatesAndCrashes()
	{
		Play.Game();
		var m = GameScene.Obj("Mission", Host.Asset("mission/M3-prefab"));
		m.AddComponent<AudioSource>();
		m.AddComponent<ParcoursMain>();
		foreach (var n in new[] { "S0", "S1", "Crash", "End" }) GameScene.Box(GameScene.Obj(n, m), true);
		m.transform.Find("S0").gameObject.AddComponent<ParcoursStar>();
		m.transform.Find("S1").gameObject.AddComponent<ParcoursStar>();
		m.transform.Find("Crash").gameObject.AddComponent<loseStunt>();
		m.transform.Find("End").gameObject.AddComponent<EndMissionParcours>().myMission = m.GetComponent<ParcoursMain>();
		GameScene.Drive(GameObject.Find("Mission3").transform);
		Host.Run(1.6f);
		for (int s = 2; s >= -1; s--)
		{
			GameScene.Click("onClickLaunchMission");
			Host.Frame();
			Assert.Equal("Go to the parking space", GameScene.Hud.topLeftText);
			// The mission object is looked up again in each round after the retry.
			Transform t = GameObject.Find("M3-prefab").transform.Find("Mission");
			if (s < 0) GameScene.Drive(t.Find("Crash"));
			// Each star is driven through twice but must sound and score once, so the audio plays
			// s times.
			for (int i = 0; i < s; i++) { GameScene.Drive(t.Find("S" + i)); GameScene.Drive(t.Find("S" + i)); }
			GameScene.Drive(t.Find("End"));
			// With s = -1 the crash comes first, so reaching the end must not win, and the loop
			// stops to check the lost state.
			if (s < 0) break;
			Assert.Equal(Config.STEP_WINNING_MISSION, Config.Step);
			// The rating is stars collected plus one, and the score text is the count: s = 2 gives
			// 3 stars and "2".
			Assert.Equal(s + 1, Config.winNbStar);
			Assert.Equal("" + s, Config.winScore);
			Assert.Equal(s, t.GetComponent<AudioSource>().playCount);
			GameScene.Click("onClickRetryMission");
			Host.Frame();
		}
		Assert.Equal("You crashed", GameObject.Find("LostBox").GetComponentInChildren<TextMesh>().text);
		Assert.Equal(Config.STEP_LOSTING_MISSION, Config.Step);
		Assert.False(GameObject.Find("WinBox").transform.Find("Box").gameObject.activeSelf);
	}

	// follow your friend (mission 18): a star counts once, the finish rates and wins
	[Fact]
	public void FollowRatesAndWins()
	{
		Play.Game();
		var m = GameScene.Obj("Mission", Host.Asset("mission/M18-prefab"));
		m.AddComponent<AudioSource>();
		var star = GameScene.Obj("S", m);
		var end = GameScene.Obj("End", m);
		GameScene.Box(star, true);
		GameScene.Box(end, true);
		star.AddComponent<ParkingStar>();
		end.AddComponent<EndMissionParking>().myMission = m.AddComponent<ParkingMain>();
		GameScene.Drive(GameObject.Find("Mission18").transform);
		Host.Run(1.6f);
		GameScene.Click("onClickLaunchMission");
		Host.Frame();
		Assert.Equal("Follow your friend", GameScene.Hud.topLeftText);
		Transform t = GameObject.Find("M18-prefab").transform.Find("Mission");
		GameScene.Drive(t.Find("S"));
		GameScene.Drive(t.Find("S"));
		// One star passed twice scores 1, which then gives a rating of 2 and a score text of "1".
		Assert.Equal(1f, Config.currentScore);
		GameScene.Drive(t.Find("End"));
		Assert.Equal(2, Config.winNbStar);
		Assert.Equal("1", Config.winScore);
		Assert.True(GameObject.Find("WinBox").transform.Find("Box").gameObject.activeSelf);
	}
}
