using UnityEngine;

/// <summary>
/// The roof lights and siren of the player's car.
/// </summary>
public class GyroManage : MonoBehaviour {

	public GameObject lights;
	public bool isOn;

	public void SetForceGyro(bool on){
		isOn = on;
		lights.SetActive(on);
		if(on) audio.Play(); else audio.Stop();
	}

	public bool SetGyro(){
		SetForceGyro(!isOn);
		return isOn;
	}
}
