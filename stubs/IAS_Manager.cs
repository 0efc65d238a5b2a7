// Stand-in for the ad service's banners: a refresh is only logged.
using UnityEngine;

public class IAS_Manager {
	public static void RefreshBanners(int slot, int position, bool force, object obj) {
		Debug.Log("IAS RefreshBanners slot " + slot + " position " + position + " force " + force);
	}
}
