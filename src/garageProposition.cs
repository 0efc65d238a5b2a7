/*
 * Stays active for four seconds after each enable, then hides itself; close hides it sooner after
 * calling WriteClearLimit.
 */
using UnityEngine;

public class garageProposition : MonoBehaviour {

	public float deactEnabl;
	public ManageMission manage;
	void OnEnable () {
	
		deactEnabl = 4.0f;
	
	}
	
	public void close()
	{
		manage.WriteClearLimit();
		gameObject.SetActive(false);
		
	}
	
	void Update () {
	
		if(deactEnabl>0)
		{
			deactEnabl-= Time.deltaTime;
		}else{
			gameObject.SetActive(false);
		}
	
	
	}
}
