/*
 * Tests the chase missions. A shared launcher builds the chase prefab in code: a bonus star 50
 * units ahead, the AI car's first checkpoint 900 units ahead, and a body collider tied to the
 * mission. It then enters and launches mission id. Both facts then step game time and collide the
 * player with the AI car.
 */
using UnityEngine;
using Xunit;
using static GameScene;

public class ChaseTests
{
	static RadarMain Launch(int id, bool light)
	{
		Play.Game();
		GameObject c = Obj("Chase", Host.Asset("mission/M" + id + "-prefab")), ai = Obj("AICar", c), col = Obj("Col", Obj("Body", ai));
		c.AddComponent<AudioSource>();
		Box(At(Obj("Star", c), 0, 0, 50), true).gameObject.AddComponent<RadarStar>();
		ai.AddComponent<CarControl>();
		var m = c.AddComponent<RadarMain>();
		m.myAICar = ai.AddComponent<AIMain>();
		m.myAICar.firstCheck = At(Obj("End", c), 0, 0, 900).AddComponent<AIChecks>();
		Box(col, false, 2);
		col.AddComponent<RadarCollide>().myMission = m;
		m.smoke = Hidden("Smoke", c);
		m.fire = Hidden("Fire", c);
		m.isTraficLight = light;
		Drive(GameObject.Find("Mission" + id).transform);
		Host.Run(1.6f);
		Click("onClickLaunchMission");
		return GameObject.Find("Chase").GetComponent<RadarMain>();
	}
	static GameObject Won => GameObject.Find("WinBox").GetComponent<WinGui>().box;

	// mission 2: radar flash, siren, bonus star once, arrest by contact, damage, smoke, fire, win
	[Fact]
	public void ChaseFlashesArrestsAndWins()
	{
		var m = Launch(2, false);
		var r = GameObject.Find("Radar3").GetComponent<RadarFlash>();
		var g = Player.GetComponent<GyroManage>();
		// Expected timeline: at 2.1 s the radar flash is on, its sound has played once and the
		// siren is off. At 2.6 s the flash is off, and by 3.1 s the siren is on.
		Host.Run(2.1f);
		Assert.True(r.flash.activeSelf);
		Assert.Equal(1, r.audio.playCount);
		Assert.False(g.isOn);
		Host.Run(0.5f);
		Assert.False(r.flash.activeSelf);
		Host.Run(0.5f);
		Assert.True(g.isOn);
		var s = m.transform.Find("Star");
		Drive(s);
		Drive(s);
		Assert.Equal(1, m.audio.playCount);
		var cc = m.myAICar.GetComponent<CarControl>();
		// Each hit is one player-to-AI-car collision followed by one frame.
		System.Action<int> hit = n => { while (n-- > 0) { Host.Collide(Player.GetComponent<Collider>(), m.myAICar.GetComponentInChildren<Collider>(), Vector3.zero, true); Host.Frame(); } };
		hit(95);
		Assert.InRange(Config.currentScore2, 38, 39);
		// Top speed shrinks with the damage score as 40 × (100 − score) / 100, so a score of 38
		// gives 24.8.
		Assert.Equal(40 * (100 - Config.currentScore2) / 100, cc.maxSpeed, 3);
		Assert.False(m.smoke.activeSelf);
		hit(10);
		Assert.True(m.smoke.activeSelf);
		Assert.False(m.fire.activeSelf);
		hit(100);
		// 18 is what that formula gives for a damage score of 55. By now the smoke has given way
		// to fire.
		Assert.Equal(18, cc.maxSpeed, 3);
		Assert.True(m.fire.activeSelf);
		Assert.False(m.smoke.activeSelf);
		Assert.False(Won.activeSelf);
		hit(50);
		Assert.True(Won.activeSelf);
		// Winning stores a rating of 3 for mission 2.
		Assert.Equal(3, PlayerPrefs.GetInt("mission_2"));
	}

	// mission 21 (traffic light): no flash, siren at 2 s; the car escaping at its route's end fails; stars by time
	[Fact]
	public void TrafficLightFailsWhenTheCarEscapes()
	{
		var m = Launch(21, true);
		var g = Player.GetComponent<GyroManage>();
		// The siren must still be off at 1.9 s and on by 2.1 s, while Radar3 never plays.
		Host.Run(1.9f);
		Assert.False(g.isOn);
		Host.Run(0.2f);
		Assert.True(g.isOn);
		Assert.Equal(0, GameObject.Find("Radar3").GetComponent<AudioSource>().playCount);
		// Putting the AI car on its first checkpoint marks it out, applies full brake and shows
		// the lost box with its reason instead of a win.
		m.myAICar.transform.position = m.myAICar.firstCheck.transform.position;
		Host.Run(0.1f);
		Assert.True(m.myAICar.inOUT);
		Assert.Equal(1, m.myAICar.GetComponent<CarControl>().brakeInput);
		var lost = GameObject.Find("LostBox").GetComponent<LostGui>();
		Assert.False(Won.activeSelf);
		Assert.True(lost.box.activeSelf);
		Assert.Equal("Criminal got away!", lost.reasonText.text);
		// the star collected but the arrest after star2 (1 s): 1 star; an arrest within it without the star: 2
		foreach (int stars in new[] { 1, 2 })
		{
			Click(stars == 1 ? "onClickLostEndRetry" : "onClickRetryMission");
			Host.Frame();
			Click("onClickLaunchMission");
			m = GameObject.Find("Chase").GetComponent<RadarMain>();
			Host.Frame();
			// Row 1 retries from the lost box and collects the star. Row 2 retries from the win
			// box and shortens TimeToArrest to 0.5 s instead.
			if (stars == 1) Drive(m.transform.Find("Star"));
			else m.TimeToArrest = 0.5f;
			while (!Won.activeSelf) { Host.Collide(Player.GetComponent<Collider>(), m.myAICar.GetComponentInChildren<Collider>(), Vector3.zero, true); Host.Frame(); }
			Assert.Equal(stars, Config.winNbStar);
		}
	}
}
