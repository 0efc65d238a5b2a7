/*
 * A single route point that can snap itself to the ground, forward add requests to the
 * Waypoints_Holder on its parent, and draw itself in the editor as a cube of size radius, or, for
 * turn points, as a sphere of three times radius in a shifted color.
 */
using UnityEngine;


public class Waypoint : MonoBehaviour {
	
	public int holderId;
	public int id;
	public bool isTurn =false;
	public Waypoint[] Turns;
	public float percentspeed = 100;
	public float changedist = 30;
	public float radius = 1;
	public Color color = Color.magenta;
	public bool useByChecker = false;
	
	public bool disabledForSpawn = false;

	RaycastHit hit;

	public void addWaypoint(bool cameraEditor){
		this.gameObject.transform.parent.gameObject.GetComponent<Waypoints_Holder>().addwaypoint( cameraEditor);
	}
		
	public void ToGround(){
		// Casts straight down from the current position; when nothing is below, the point stays
		// where it is.
		if(Physics.Raycast(transform.position,-Vector3.up,out hit)){
			transform.position = hit.point;
		}
		
	}
	
	void OnDrawGizmos(){

	
		if (!isTurn)
			Gizmos.color = color;
		else
			Gizmos.color = new Color(color.r - 0.5f,color.g + 0.25f,color.b,color.a);

		if(!isTurn)
			Gizmos.DrawCube(transform.position, new Vector3(radius,radius,radius));
		else
			Gizmos.DrawSphere(transform.position, (radius * 3));
	
	}
}
