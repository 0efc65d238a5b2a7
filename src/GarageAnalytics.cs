/*
 * Static helpers log events in the "Action After Garage Message" category through
 * GoogleAnalytics.Instance and echo them to the Unity console. The static flags and the stepAction
 * counter are shared by all instances. Awake restores showedGarage and visitedGarage from
 * PlayerPrefs keys and sets gameplayTime to 600. Each buy or colour change increments stepAction
 * before logging, so its event carries the step number. JustExitGarage logs only while that
 * counter is still zero.
 */
using UnityEngine;

public class GarageAnalytics : MonoBehaviour {


	public static bool visitedGarage = false;

	public static float gameplayTime;
	
	public static bool showedGarage;
	
	public static int stepAction;
	
	public static bool startSession = false;
	
	public static void ShowMessage()
	{
		GoogleAnalytics.Instance.LogEvent("Action After Garage Message", "Showed Garage Message After 10 Minutes Gameplay", string.Empty, 0);

		showedGarage = true;
		// Awake later checks only whether this key exists, not its value, to restore showedGarage.
		PlayerPrefs.SetInt("GarageMessageShowed",1);
		Debug.Log("Showed Garage Message");
		
		
	}
	public static void messageOk()
	{
		GoogleAnalytics.Instance.LogEvent("Action After Garage Message", "Select OK and going to garage", string.Empty, 0);

		// Only sets the flag here; nothing in this class reads startSession.
		startSession = true;
		
		
		Debug.Log("MessageOk");
		
		
	}
	
	public static void messageCancel()
	{
		GoogleAnalytics.Instance.LogEvent("Action After Garage Message", "Select Cancel and resume game", string.Empty, 0);

		Debug.Log ("MessageCancel");
		
		
	}
	public static void buyCarAfterMessage(int numberCar)
	{
	
		// Turns the zero-based index into the one-based number in the event: index 2 is reported
		// as car 3.
		int carNumber = numberCar+1;

		stepAction++;
		GoogleAnalytics.Instance.LogEvent("Action After Garage Message", "Action Number Step" + stepAction , " Buy a new car for Stars Number " + carNumber , 0);
		Debug.Log("Action After Garage Message Action Number Step "+stepAction+" Buy a new car Number "+ carNumber );

	

		
		
	}
	
	public static void buyCarAfterMessageIAP(int numberCar)
	{
		
		int carNumber = numberCar+1;
		
		stepAction++;
		
		GoogleAnalytics.Instance.LogEvent("Action After Garage Message", "Action Number Step" + stepAction , " Buy a new car for IAP Number " + carNumber , 0);
		Debug.Log("Action After Garage Message Action Number Step "+stepAction+" Buy a new car Number "+ carNumber );
		
		
	}
	
	
	public static void ChangeColorAfterMessage(int numberCar)
	{
		int carNumber = numberCar+1;
		
		stepAction++;

		GoogleAnalytics.Instance.LogEvent("Action After Garage Message", "Action Number Step" + stepAction , " Change Color Car Number " + carNumber , 0);

		Debug.Log("Action After Garage Message Action Number Step "+stepAction+" Change Color Car Number "+ carNumber );
		
		
	}
	public static void JustExitGarage()
	{
		if(stepAction == 0)
		{
			GoogleAnalytics.Instance.LogEvent("Action After Garage Message", "Player Just Exit the garage without any actions", string.Empty, 0);

			Debug.Log("Just ExitGarage");
		}
}
			

	

	// Use this for initialization
	void Awake () {
		if (PlayerPrefs.HasKey ("GarageMessageShowed"))
		{
			showedGarage = true;
		}
		if (PlayerPrefs.HasKey ("visitedGarage"))
		{
			visitedGarage = true;
		}
		gameplayTime = 600;

	}
	

	// Update is called once per frame
	void Update () {
		
	
	}
}
