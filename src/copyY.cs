/*
 * Copies CopyObj's local position and rotation onto this object every frame.
 */
using UnityEngine;

public class copyY : MonoBehaviour {

	public Transform CopyObj;

	 
	void Update () {
	
		transform.localPosition =CopyObj.localPosition;
		transform.localRotation = CopyObj.localRotation;
	
	}
}
