// Stand-in for the ad service's interstitials: a request is logged and counted; nothing shows.
using UnityEngine;

public class AdmobController : MonoBehaviour {
	public int interstitialRequests;

	public void loadInterstitial() {
		interstitialRequests++;
		Debug.Log("Admob loadInterstitial");
	}
}
