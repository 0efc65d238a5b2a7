/*
 * Tracks and shows the whole map; showing is refused while isActive is off, but hiding has no such
 * check.
 */
using UnityEngine;

public class MapGui : MonoBehaviour {

	// false during missions
	public bool isActive = true;
	public bool wholeMapShown;
	public GameObject wholeMap;

	public void wholemapShow(){
		if(!isActive) return;
		wholeMapShown = true;
		if(wholeMap) wholeMap.SetActive(true);
	}

	public void wholemapHide(){
		wholeMapShown = false;
		if(wholeMap) wholeMap.SetActive(false);
	}
}
