/*
 * On contact with a layer-9 collider, reports one barrel to the mission at most once, then
 * destroys itself.
 */
using UnityEngine;

public class throwBarrel : MonoBehaviour {
	public CargoMission mission;
	public bool already = false;
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer == 9)
		{
		
		if(!already)
		{
			mission.throwBarrel();
			already = true;
		}
		Destroy (gameObject);
		}
	}		
}
