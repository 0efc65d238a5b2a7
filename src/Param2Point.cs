using UnityEngine;

public class Param2Point {
	public float distanceXZ;
	public float angleXZ;
	
	// angleXZ: signed degrees from headingY to the target, 0 facing +Z
	public void calculParam(Vector3 from, Vector3 to, float headingY){
		float dx = to.x - from.x;
		float dz = to.z - from.z;
		distanceXZ = Mathf.Sqrt(dx*dx + dz*dz);
		angleXZ = Mathf.DeltaAngle(headingY, Mathf.Atan2(dx, dz)*Mathf.Rad2Deg);
	}
}
