/*
 * Shows or hides one of its boxes; showing the intro box first fills its text with the current
 * mission's five intro lines.
 */
using UnityEngine;

public class LoadingMissionGui : MonoBehaviour {

	// 0: mission intro, 1: refuel
	public GameObject[] boxes;
	public TextMesh missionText;

	public void showLoadingMission(bool show, int box){
		if(show && box == 0){
			OneMission m = Config.currentMISSION;
			missionText.text = m.line1 + "\n" + m.line2 + "\n" + m.introCam1 + "\n" + m.introCam2 + "\n" + m.introCam3;
		}
		boxes[box].SetActive(show);
	}
}
