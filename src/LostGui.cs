/*
 * Shows or hides the lost box, copying the HUD's failure reason into it when shown.
 */
using UnityEngine;

public class LostGui : MonoBehaviour {

	public GameObject box;
	public TextMesh reasonText;

	public void showLost(bool show){
		if(show){
			Write myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
			reasonText.text = myWrite.failedExplication;
		}
		box.SetActive(show);
	}
}
