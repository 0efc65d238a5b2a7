/*
 * Shows the win box with the score and stars and keeps each mission's best star count in
 * PlayerPrefs.
 */
using UnityEngine;

public class WinGui : MonoBehaviour {

	public GameObject box;
	public TextMesh scoreText;
	public GameObject[] stars;

	public void showWin(bool show){
		if(show){
			scoreText.text = Config.currentMISSION.starmsg + "\n" + Config.winScore + " " + Config.currentMISSION.starunite;
			for(int i=0;i<stars.Length;i++){
				// Turns on the first winNbStar stars: with 2, Star1 and Star2 show and Star3
				// hides.
				stars[i].SetActive(i < Config.winNbStar);
			}
			// Best stars per mission; Config.STARS gains only what beats the old best.
			string key = "mission_" + Config.currentMISSION.Id;
			int old = PlayerPrefs.GetInt(key, 0);
			int best = Mathf.Max(old, Config.winNbStar);
			PlayerPrefs.SetInt(key, best);
			// An old best of 2 and a win of 3 store 3 and add 1; an old best of 3 and a win of 1
			// keep 3 and add 0.
			Config.STARS += best - old;
			PlayerPrefs.SetInt("stars", Config.STARS);
		}
		box.SetActive(show);
	}
}
