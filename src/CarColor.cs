/*
 * Paints one material slot of this mesh with the shared Config.COLORCAR, or, when notGarage is
 * set, with a car color read from PlayerPrefs; in garage mode Update reapplies Config.COLORCAR
 * while isUpd is set.
 */
using UnityEngine;

public class CarColor : MonoBehaviour {

	public MeshRenderer rend;
	public int matN;
	public bool isUpd = false;
	public bool notGarage = false;
	public int carId;
	public Color colorM;
	
	void  Start (){
		rend = GetComponent<MeshRenderer>();
		rend.materials[matN].color = Config.COLORCAR;
		if(notGarage){
			// carId is raised by one before the keys are built, so carId 0 reads the color-car1
			// entries; missing keys read as 0, giving black.
			carId++;
			float rc = PlayerPrefs.GetFloat("color-car"+carId+"-r");
			float gc = PlayerPrefs.GetFloat("color-car"+carId+"-g");
			float bc = PlayerPrefs.GetFloat("color-car"+carId+"-b");
			colorM = new Color(rc,gc,bc,1);
			rend.materials[matN].color = colorM;
		}
	}

	void  Update (){
		if(!notGarage){
			if(isUpd){
				rend.materials[matN].color = Config.COLORCAR;
			}
		}
	}
	
}
