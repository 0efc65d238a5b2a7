/*
 * Keeps a route's ordered waypoints array along with the editor tools that build it. When speed
 * scaling is on, Awake copies each point's percentspeed into speeds, and Update then sets every
 * percentspeed to that base times increaseX, so changing increaseX rescales the whole route
 * without compounding. With checksMod, Awake also chains the points' AIChecks components in array
 * order. addwaypoint and checkRay grow the array by one, while deleteallwaypoints, groundall and
 * OnDrawGizmos walk through it.
 */
using UnityEngine;


public class Waypoints_Holder : MonoBehaviour {

	[Header("Click Alt to add Waypoint")]
	public bool EditMode = false;
	public bool AirMode = false;
	
	public bool showPoint = false;
	
	[Space(10)]
	public bool showLines = false;
	
	public Waypoint[] waypoints;
	public bool colorizeWaypoints = false;
	
	public bool loopGizmos = false;

	public GameObject wayinst;
	
	Vector3 posToSpawn;
	
	public Vector3 nowPoint;
	
	public bool useInreaseSpeed = false;
	public float increaseX;
	public float[] speeds;
	
	public bool checksMod = false;
	public bool circleChecks = false;
		
	public Color color = Color.magenta;

	void Awake () {
		if(useInreaseSpeed){
			// The snapshot is taken once, so any later change to a point's percentspeed is
			// overwritten by Update.
			speeds = new float[waypoints.Length];
			for(int i=0;i<waypoints.Length;i++){
				speeds[i] = waypoints[i].percentspeed;
			}
		}
		if(checksMod){
			setChecks();
		}
	}
	
	
	public void setChecks () {
		for(int i=0;i<waypoints.Length;i++){
			// Each point links to the next one; the last links back to the first only with
			// circleChecks, otherwise its nextId is left unchanged. Every waypoint must carry an
			// AIChecks component.
			if(i != waypoints.Length-1){
				waypoints[i].GetComponent<AIChecks>().nextId = waypoints[i+1].GetComponent<AIChecks>();
			}else{
				if(circleChecks){
					waypoints[i].GetComponent<AIChecks>().nextId = waypoints[0].GetComponent<AIChecks>();
				}
			}
		}
	}
	
	void Update () {
		if(useInreaseSpeed){
			for(int i=0;i<waypoints.Length;i++){
				waypoints[i].percentspeed = speeds[i] * increaseX;
			}
		}
	}
	
	public void groundall(){
		for(int i=0;i<waypoints.Length;i++){
			waypoints[i].ToGround();
		}
	}
	
	public void deleteallwaypoints(){
		if(waypoints.Length > 0){
			// Destroys from the last entry backward and then empties the array; an already empty
			// array is left as is. DestroyImmediate lets this run in the editor, where Destroy
			// would not take effect.
			for (int i=waypoints.Length;i>0;i--){
				DestroyImmediate(waypoints[i-1].gameObject);
			}
			waypoints = new Waypoint[0];
		}		
	}

	public void addwaypoint(bool editorcamera){
		if(waypoints.Length > 0){
			GameObject tempwaypoint =(GameObject)Instantiate(wayinst, transform.position, transform.rotation);
			tempwaypoint.transform.parent = transform;
			
			// When not placing from the editor camera, the new point copies the last point's
			// position and rotation.
			if(!editorcamera){					
				tempwaypoint.transform.position = waypoints[waypoints.Length-1].transform.position;
				tempwaypoint.transform.rotation = waypoints[waypoints.Length-1].transform.rotation;
			}
			// Arrays have a fixed size, so the list grows by copying into a new array one longer;
			// for example, 3 points become 4 and the new point is named w4.
			Waypoint[] tempwaypoints = waypoints;
			waypoints = new Waypoint[tempwaypoints.Length+1];
			
			for (int i = 0;i < waypoints.Length-1;i++){
				
				waypoints[i] = tempwaypoints[i];
			}
			
 
			
			waypoints[waypoints.Length-1] = tempwaypoint.GetComponent<Waypoint>();	
			
		
			
			tempwaypoint.name = "w" + waypoints.Length;
			
		}else{
			// Empty case: a one-slot array whose point spawns at the holder's pose and is named
			// w1.
			waypoints = new Waypoint[waypoints.Length+1];
			GameObject tempwaypoint =(GameObject)Instantiate(wayinst, transform.position, transform.rotation);
			

			tempwaypoint.name = "w" + waypoints.Length;
			tempwaypoint.transform.parent = transform;
			waypoints[0] = tempwaypoint.GetComponent<Waypoint>();
		}	

	}


	
	/// <summary>
	/// Grows the array the same way as addwaypoint, but the new point spawns at pos instead.
	/// </summary>
	public void checkRay(Vector3 pos){
		posToSpawn = pos;
		if(waypoints.Length > 0){
			GameObject tempwaypoint =(GameObject)Instantiate(wayinst, posToSpawn, transform.rotation);
			tempwaypoint.transform.parent = transform;
			
			Waypoint[] tempwaypoints = waypoints;
			waypoints = new Waypoint[tempwaypoints.Length+1];
			
			for (int i = 0;i < waypoints.Length-1;i++){
				waypoints[i] = tempwaypoints[i];
			}
			
			waypoints[waypoints.Length-1] = tempwaypoint.GetComponent<Waypoint>();
			tempwaypoint.name = "w" + waypoints.Length;
		}else{
			waypoints = new Waypoint[waypoints.Length+1];
			GameObject tempwaypoint =(GameObject)Instantiate(wayinst, posToSpawn, transform.rotation);
			
			tempwaypoint.name = "w" + waypoints.Length;
			tempwaypoint.transform.parent = transform;
			waypoints[0] = tempwaypoint.GetComponent<Waypoint>();
		}
	}
		

	void OnDrawGizmos(){
		if(EditMode){
			if(showPoint){
				Gizmos.color = Color.white;
				Gizmos.DrawWireCube(nowPoint, new Vector3(1,1,1));
			}
		}
		
		// Lines join consecutive points, and loopGizmos adds a closing segment between the first
		// and last points; a null or destroyed entry skips its segments.
		if(waypoints.Length > 0){
		
			if (showLines) {
				Gizmos.color = color;
				if(loopGizmos){
					Gizmos.DrawLine (waypoints[0].gameObject.transform.position, waypoints[waypoints.Length-1].gameObject.transform.position);	

				}

				for(int i=0; i<waypoints.Length-1; i++){
					if(waypoints[i] && waypoints[i+1]){
						Gizmos.DrawLine (waypoints[i].gameObject.transform.position, waypoints[i+1].gameObject.transform.position);	
						// colorizeWaypoints overwrites each linked point's color so that its own
						// gizmo takes the route color.
						if(colorizeWaypoints){
							waypoints[i+1].color = color;
						}
					}
				}
				
				if(colorizeWaypoints){
					if(waypoints.Length > 0)
						waypoints[0].color = color;
				}
				
			}	
		}
	
	
	}
}
