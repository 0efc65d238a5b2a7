/*
 * Drives an AI car along a chain of AIChecks. Each frame it steers toward the current check, sets
 * the throttle from that check's Waypoint, and moves on to nextId once it is within minDistanceOK.
 * The chain's end, or reaching the lap count through passGoal, makes it brake and stop.
 */
using UnityEngine;

public class AIMain : MonoBehaviour {
	
	public AIChecks firstCheck;
	private AIChecks currentCheck;
	private CarControl myCarControl;
	public int nbTour = 0;
	public bool isGoal;
	public bool inOUT;
	private bool finished = false;
	
	void Start (){
		myCarControl = GetComponent<CarControl>();
		currentCheck = firstCheck;
	}
	
	void Update (){
		if(finished) return;
		
		// steer towards the current check
		Vector3 local = transform.InverseTransformPoint(currentCheck.transform.position);
		// 0 degrees is straight ahead and positive is to the right: a check at local (1, 0, 1)
		// gives 45, which clamps to full right with steerMax 35.
		float angle = Mathf.Atan2(local.x, local.z)*Mathf.Rad2Deg;
		myCarControl.steerInput = Mathf.Clamp(angle/myCarControl.steerMax, -1, 1);
		
		Waypoint wp = currentCheck.GetComponent<Waypoint>();
		if(wp) myCarControl.motorInput = wp.percentspeed/100;
		else myCarControl.motorInput = 1;
		myCarControl.brakeInput = 0;
		
		float dx = currentCheck.transform.position.x - transform.position.x;
		float dz = currentCheck.transform.position.z - transform.position.z;
		// Distance on the ground plane only, so height differences never delay reaching a check.
		if(Mathf.Sqrt(dx*dx + dz*dz) < currentCheck.minDistanceOK){
			if(currentCheck.nextId == null){
				//end of the route
				inOUT = true;
				ForceFinnish();
			}else{
				currentCheck = currentCheck.nextId;
			}
		}
	}
	
	public void passGoal (){
		nbTour++;
		if(nbTour >= Config.currentMISSION.opt1){
			isGoal = true;
			ForceFinnish();
		}
	}
	
	public void ForceFinnish (){
		finished = true;
		myCarControl.motorInput = 0;
		myCarControl.brakeInput = 1;
	}
}
