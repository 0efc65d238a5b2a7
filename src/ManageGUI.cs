using UnityEngine;

/// <summary>
/// Hands the player's input to PlayerMove each frame.
/// </summary>
public class ManageGUI : MonoBehaviour {

	public bool breakTextureOn;
	private PlayerMove playerMove;

	void Awake(){
		playerMove = GameObject.Find("Player").GetComponent<PlayerMove>();
		playerMove.StartMe();
	}

	void Update(){
		playerMove.Forward(Input.GetAxis("Vertical"));
		playerMove.Turn(Input.GetAxis("Horizontal"));
		playerMove.RotateView(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
		playerMove.ResetView(Input.GetButton("ResetView"));
		playerMove.ShowMap(Input.GetButton("Map"));
		if(Input.GetButtonDown("Brake")) playerMove.Breaks();
	}

	// true: the brake texture shows, false: the siren one.
	public void RefreshBreakTexture(bool on){
		breakTextureOn = on;
	}
}
