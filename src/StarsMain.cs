/*
 * Shows or hides all its direct children at once.
 */
using UnityEngine;

public class StarsMain : MonoBehaviour {

	public void ActiveAllStars(bool show){
		for(int i=0;i<transform.childCount;i++){
			transform.GetChild(i).gameObject.SetActive(show);
		}
	}
}
