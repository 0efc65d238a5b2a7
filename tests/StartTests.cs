/*
 * Starts the game through StartUp on reset state and checks what it reads from player prefs and
 * the screen, and the mission list it builds. Wake adds a StartUp with the given car and menu
 * flags and a blue colour, then activates it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	static StartUp Wake(bool car, bool menu)
	{
		var s = GameScene.Obj("S").AddComponent<StartUp>();
		s.initCAR = car; s.menuOne = menu; s.color = Color.blue;
		s.gameObject.SetActive(true);
		return s;
	}

	// start the game
	[Fact]
	public void StartReadsPrefsAndMakesServicesOnce()
	{
		Play.Fresh();
		// Once the assets are loaded, tagging the Car3 asset lets the spawned player be identified
		// as car 3, as chosen by the car pref.
		GameScene.Assets();
		((GameObject)Resources.Load("car/Car3")).tag = "c3";
		// Every flag pref is set to 1, so each matching Config flag is expected to be true, and
		// muteall also pauses the AudioListener.
		foreach (var k in new[] { "lowfps", "lefthand", "nosda", "muteall", "mutemusic", "forcelowfps" }) PlayerPrefs.SetInt(k, 1);
		PlayerPrefs.SetInt("car", 3); PlayerPrefs.SetInt("pad", 2); PlayerPrefs.SetInt("stars", 7); PlayerPrefs.SetFloat("color-g", .5f);
		Host.SetScreen(1920, 1080, 149);
		Wake(true, false);
		Assert.True(Config.LOW_FPS && Config.leftHand && Config.NOADS && Config.muteAll && Config.muteMusic && Config.forceLOWFPS && AudioListener.pause && Config.Tablette && !Config.Mini);
		Assert.Equal((3, 2, 7, .5f, 25), (Config.CAR, Config.PadMode, Config.STARS, Config.COLORCAR.g, Config.AllMissions.Count));
		var p = GameScene.Player;
		Assert.Equal(("c3", new Vector3(328, 35, 545)), (p.tag, p.transform.position));
		Wake(false, true);
		Assert.Equal((Color.blue, 1f), (Config.COLORCAR, PlayerPrefs.GetFloat("color-car1-b")));
		Assert.Equal(1, GameObject.Find("Admob").GetComponent<AdmobController>().interstitialRequests);
		// Find returns only active objects. A null after deactivating each service shows that the
		// two starts made one copy of it.
		foreach (var n in new[] { "ClicButton", "IASController", "GoogleAnalytics", "Admob" })
		{
			GameObject.Find(n).SetActive(false);
			Assert.Null(GameObject.Find(n));
		}
	}

	// screen classes at their bounds
	[Theory]
	[InlineData(1320, 800, 240, "MT")]
	[InlineData(1280, 720, 320, "MT")]
	[InlineData(1280, 720, 330, "")]
	[InlineData(1920, 1080, 0, "")]
	[InlineData(600, 360, 160, "M")]
	public void ScreenClass(int w, int h, float dpi, string c)
	{
		Play.Fresh();
		GameScene.Assets();
		Host.SetScreen(w, h, dpi);
		Wake(false, false);
		// On the same screen, 320 and 330 dpi fall on either side of the MT bound, and dpi 0 gives
		// no class.
		Assert.Equal(c, (Config.Tablette ? "T" : "") + (Config.MiniTablette ? "MT" : "") + (Config.Mini ? "M" : ""));
	}

	// mission catalogue
	[Fact]
	public void CatalogueRefillsTheSameList()
	{
		Play.Fresh();
		InitMissions.setAllMissions();
		var l = Config.AllMissions;
		InitMissions.setAllMissions();
		// A second call refills the same list instance instead of replacing it.
		Assert.Same(l, Config.AllMissions);
		Assert.Equal(Enumerable.Range(1, 25), l.Select(m => m.Id));
		Assert.Equal(new[] { Config.M_SPEED_TRAP, Config.M_RACE_OPPONENT, Config.M_SLALOM, Config.M_CARGO }, new[] { 4, 6, 13, 15 }.Select(i => l[Utils.MissionGetPosFromId(i)].Type));
		// An id past the 25 missions gives -1.
		Assert.Equal(-1, Utils.MissionGetPosFromId(26));
	}
}
