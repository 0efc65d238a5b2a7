/*
 * Reports to RadarMain for every physics step in which a layer 8 body stays in contact with this
 * collider, in the playing step or step 5.
 */
using UnityEngine;

public class RadarCollide : MonoBehaviour
{
	public RadarMain myMission;

	// Use this for initialization
	void Start ()
	{
	
	}

	void OnCollisionStay (Collision check)
	{
		if(Config.Step != Config.STEP_PLAYING_MISSION & Config.Step != 5) return;
		
		if (check.gameObject.layer == 8) {
			myMission.currentlyCollide();		
		}
	}
}
