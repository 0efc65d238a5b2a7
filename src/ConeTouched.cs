/*
 * Counts each collision between a cone and a layer 8 object as a touch in the slalom mission, but
 * only during the playing step.
 */
using UnityEngine;

public class ConeTouched : MonoBehaviour
{	
	private  CheckMain myCheckmain;

	private void Awake ()
	{
		myCheckmain = (CheckMain)GameObject.Find("Mission").GetComponent(typeof(CheckMain));
	}


	private void OnCollisionEnter (Collision check)
	{
		if(Config.Step != Config.STEP_PLAYING_MISSION ) return;
		
		if (check.gameObject.layer == 8) {
			myCheckmain.TouchCone ();
		}
	}
}
