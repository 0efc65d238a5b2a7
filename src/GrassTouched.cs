/*
 * Like the cone handler, but driven by trigger entry, so each entry of a layer 8 collider into the
 * grass zone counts as one touch.
 */
using UnityEngine;

public class GrassTouched : MonoBehaviour
{
	private  CheckMain myCheckmain;
	private void Awake ()
	{
		myCheckmain = (CheckMain)GameObject.Find("Mission").GetComponent(typeof(CheckMain));
	}
	
	private void OnTriggerEnter (Collider check)
	{
		if(Config.Step != Config.STEP_PLAYING_MISSION ) return;
		
		if (check.gameObject.layer == 8) {
			myCheckmain.TouchCone ();
		}
	}
}
