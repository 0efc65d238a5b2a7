/*
 * Shows its flash and plays its sound, then hides the flash 0.3 s later.
 */
using UnityEngine;

public class RadarFlash : MonoBehaviour {

	public GameObject flash;

	public void activeFlash(){
		flash.SetActive(true);
		audio.Play();
		Invoke("hideFlash", 0.3f);
	}

	void hideFlash(){
		flash.SetActive(false);
	}
}
