/*
 * Mission and physics scripts write into it: ecrireTopLeft sets the goal line, changeBeacon the
 * tracked target, and changeTextFin the final score. Clear resets all of it except topLeftStyle
 * and topLeftBlink.
 */
using UnityEngine;

/// <summary>
/// The HUD text on the main camera. What it shows is kept in public fields.
/// </summary>
public class Write : MonoBehaviour {

	public string topLeftText = "";
	public int topLeftStyle;
	public bool topLeftBlink;
	public bool limitShown;
	public string limitText = "";
	public Transform beacon;
	public bool hasFailedExplication;
	public string failedExplication = "";

	public void ecrireTopLeft(string text, int style, bool blink){
		topLeftText = text;
		topLeftStyle = style;
		topLeftBlink = blink;
	}

	public void changeTextFin(){
		// With starmsg "Time", winScore "12" and starunite "s", this shows "Time : 12 s".
		topLeftText = Config.currentMISSION.starmsg + " : " + Config.winScore + " " + Config.currentMISSION.starunite;
	}

	public void changeBeacon(Transform t){
		beacon = t;
	}

	public void ecrireLimit(bool show, string text){
		limitShown = show;
		limitText = text;
	}

	public void Clear(){
		topLeftText = "";
		limitShown = false;
		limitText = "";
		beacon = null;
		hasFailedExplication = false;
		failedExplication = "";
	}
}
