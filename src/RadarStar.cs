/*
 * A bonus star on the chase route; the first entry by a layer 8 collider marks starCollected on
 * the parent RadarMain and hides the star.
 */
using UnityEngine;

public class RadarStar : MonoBehaviour {

	private  RadarMain myMission;
	public bool already;
	
	// Use this for initialization
	void Start () {
		myMission = (RadarMain)transform.parent.GetComponent(typeof(RadarMain));	
	}
	

	void OnTriggerEnter (Collider check)
	{
		// already keeps a second entry before deactivation from calling getStar again.
		if(check.gameObject.layer == 8  & ! already){
			myMission.getStar();
			already = true;
			gameObject.SetActive(false);
		}
	}	
}
