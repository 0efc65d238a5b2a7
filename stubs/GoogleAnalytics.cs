// Stand-in for the analytics service: events and screens go to the console and a list.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics Instance;
	public static List<string> Events = new List<string>();

	void Awake() { Instance = this; }

	public void LogEvent(string category, string action, string label, long value) {
		Add("Event: " + category + " | " + action + " | " + label + " | " + value);
	}

	public void LogScreen(string title) { Add("Screen: " + title); }

	void Add(string line) {
		Debug.Log("GA " + line);
		Events.Add(line);
	}
}
