using UnityEngine;

/// <summary>
/// Blinks its renderer every 0.5 s while warning.
/// </summary>
public class Clignote : MonoBehaviour {

	public bool isWarning;
	private float timer;

	public void setWarning(bool on){
		isWarning = on;
		timer = 0;
		if(!on) renderer.enabled = true;
	}

	void Update(){
		if(!isWarning) return;
		timer += Time.deltaTime;
		if(timer >= 0.5f){
			timer = 0;
			renderer.enabled = !renderer.enabled;
		}
	}
}
