/*
 * A single collectible on the course; the first entry by a layer 8 collider credits the parent
 * ParcoursMain and then hides the collectible.
 */
using UnityEngine;

public class ParcoursStar : MonoBehaviour {

	private  ParcoursMain myMission;
	public bool already;
	
	// Use this for initialization
	void Start () {
		myMission = (ParcoursMain)transform.parent.GetComponent(typeof(ParcoursMain));	
	}
	

	void OnTriggerEnter (Collider check)
	{
		// The already flag makes a second entry before deactivation unable to count twice.
		if(check.gameObject.layer == 8  & ! already){
			myMission.getStar();
		 	already = true;
			gameObject.SetActive(false);

			
		}
	}	
}
