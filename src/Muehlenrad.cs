/*
 * Spins this object about its local Z axis at 10 degrees per second.
 */
using UnityEngine;

public class Muehlenrad : MonoBehaviour {
	
	Transform thisTransform;
	
	void Start (){
		thisTransform = transform;
	}
	
	void Update (){
		thisTransform.Rotate(0,0, Time.deltaTime*10);
	}
}
