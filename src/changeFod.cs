/*
 * Each time it is enabled, turns the main camera's FlareLayer on or off to match enabl.
 */
using UnityEngine;

public class changeFod : MonoBehaviour {

	public Camera fl;
	public bool enabl;
	
	void OnEnable () {
	
		Behaviour flc = Camera.main.GetComponent ("FlareLayer")as Behaviour;
			flc.enabled = enabl;
	
	
	}
	
	
}
