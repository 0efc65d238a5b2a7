/*
 * Each LateUpdate eases distance and height toward their targets, puts the camera on a circle
 * around the player at the summed angle and aims it at the car; SetAngle, setRotate and
 * setResetView only change the inputs of that step.
 */
using UnityEngine;

/// <summary>
/// Follows the player's car from behind, at AngleDefault plus the player's own rotation of the view.
/// </summary>
public class CameraMove : MonoBehaviour {

	public float currentHeight;
	public float distance = 8;
	public float currentDistance = 8;
	public float AngleDefault;
	public float height = 5;

	private Transform player;
	private bool resetView;
	private float rotateAngle;

	void Start(){
		player = GameObject.Find("Player").transform;
	}

	public void SetAngle(float angle){
		AngleDefault = angle;
	}

	public void setResetView(bool on){
		resetView = on;
	}

	public void setRotate(Vector3 delta){
		rotateAngle += delta.x;
	}

	void LateUpdate(){
		// Closes 2 × deltaTime of the gap each frame, about 3% at 60 fps.
		currentDistance = Mathf.Lerp(currentDistance, distance, 2f * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, player.position.y + height, 2f * Time.deltaTime);
		if(resetView) rotateAngle = Mathf.MoveTowards(rotateAngle, 0f, 360f * Time.deltaTime);

		float angle = (player.eulerAngles.y + AngleDefault + rotateAngle) * Mathf.Deg2Rad;
		// At angle 0 the camera sits currentDistance back along -Z, so behind a car facing +Z.
		transform.position = new Vector3(player.position.x - Mathf.Sin(angle) * currentDistance, currentHeight, player.position.z - Mathf.Cos(angle) * currentDistance);
		transform.LookAt(player);
	}
}
