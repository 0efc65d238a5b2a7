using UnityEngine;

// The start: loads the game scene, runs frames, and plays mission 13 (a slalom) from free roam to the win
// box as a player would, printing what the HUD and the boxes show.
public static class Program
{
	static void Show(string what) => System.Console.WriteLine("> " + what);

	public static void Main()
	{
		GameScene.Build();
		Host.Run(1);
		Show("free roam, car at " + GameScene.Player.transform.position + ", step " + Config.Step);

		StartMission marker = GameObject.Find("Mission13").GetComponent<StartMission>();
		GameScene.Drive(marker);
		Host.Run(1.6f);
		Show("intro box:\n" + GameObject.Find("LoadingMissionBox").GetComponent<LoadingMissionGui>().missionText.text);

		GameScene.Click("onClickLaunchMission");
		Host.Run(0.5f);
		Write hud = GameScene.Hud;
		Show("HUD: " + hud.topLeftText + ", car at " + GameScene.Player.transform.position);

		Transform mission = GameObject.Find("M13-prefab").transform.Find("Mission");
		Host.Axis("Vertical", 1);
		for (int i = 1; i <= 3; i++)
		{
			Host.Run(4);
			Show("checkpoint " + i + " (beacon on " + hud.beacon.name + "), time " + Config.winScore + " s");
			GameScene.Drive(mission.Find("Check" + i));
		}
		Host.Axis("Vertical", 0);
		Host.Run(0.5f);
		Show("HUD: " + hud.topLeftText);
		WinGui win = GameObject.Find("WinBox").GetComponent<WinGui>();
		Show("win box: " + win.scoreText.text.Replace("\n", " ") + ", stars " + Config.winNbStar + ", saved " + PlayerPrefs.GetInt("mission_13"));
	}
}
