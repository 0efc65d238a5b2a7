/*
 * Publishes fixw statically in Awake so fix can be called from anywhere.
 */
using UnityEngine;

public class fixico : MonoBehaviour {

	public fixWeather fixw;
	public static fixWeather fixm;

	void Awake () {
	
		fixm = fixw;
	
	
	}
	public static void fix()
	{
		fixm.fix();
	}
}
