/*
 * Clears every saved PlayerPrefs key when this object wakes.
 */
using UnityEngine;

public class playerprefsDelete : MonoBehaviour {
	void Awake()
	{
		PlayerPrefs.DeleteAll();
	}
}
