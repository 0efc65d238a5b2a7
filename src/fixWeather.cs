/*
 * Resets lighting to clear weather. fix sets the light named "Directional light" to intensity 1
 * and the configured colour, swaps the rain sky for the normal one, and turns fog off. It runs in
 * both Awake and Start. changeOnRain only turns fog on and sets that light to rainLightIntens.
 */
using UnityEngine;

public class fixWeather : MonoBehaviour {

	public Color fogColor;
	public float fogDensity ;
	public Color ambientColor;
	public Color directionLightColor;
    public static bool changeFog = false;
	public Color rainAmbientColor;
	public Color rainDirectionColor;
	
	public float rainLightIntens;
	
	public GameObject rainSky;
	public GameObject normSky;
	
	public void changeOnRain()
	{
		RenderSettings.fog = true;
		GameObject.Find("Directional light").GetComponent<Light>().intensity = rainLightIntens;
	}


	void Start () {
		fix();
	}

    void Awake() {

		fix();
    
	}
	
	public void fix()
	{
		changeFog = true;
		GameObject.Find("Directional light").GetComponent<Light>().intensity = 1;
		GameObject.Find("Directional light").GetComponent<Light>().color = directionLightColor;
		rainSky.SetActive(false);
		normSky.SetActive(true);
		RenderSettings.fog = false;
	}
	  
	
}
