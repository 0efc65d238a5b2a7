/*
 * Turns the player's input into CarControl motor, brake and steering values, using the response
 * curves read from ControlSettings. Driving and steering only act in the playing step, while
 * camera, map and siren actions also work in step 5. StartMe must run before any input arrives,
 * because it resolves every component reference and starts with the brake held.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
	
	/// <summary>
	/// Full brake value, used both for the initial hold and for braking against the direction of
	/// travel.
	/// </summary>
	private float breakForce = 1f;
	//Don't touch code
	private CameraMove myCameraMove;

	private ManageGUI myGui;
    private MapGui myMap;
    private CarControl m_CarControl; // Reference to CarControl.
	private CarPhysics myCar;
	private bool isBreaking;
	private AnimationCurve TURN_CURVE_STICK ;
	private AnimationCurve TURN_CURVE_WHEEL ;
	private AnimationCurve TURN_CURVE_TILT ;
	private AnimationCurve FORWARD_CURVE ;
	private GyroManage myGyrophare ;

	public void StartMe ()
	{
		m_CarControl = GetComponent(typeof(CarControl)) as CarControl;
		myCar = GetComponent(typeof(CarPhysics)) as CarPhysics;
		myGyrophare = GetComponent(typeof(GyroManage)) as GyroManage;
		myCameraMove = (CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
		myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
        myMap = GameObject.Find("MapButton").GetComponent<MapGui>();
		//Controlle
		ControlSettings control = (ControlSettings)GameObject.Find("Main Camera").GetComponent(typeof(ControlSettings) );
		TURN_CURVE_STICK = control.TURN_CURVE_STICK;
		TURN_CURVE_WHEEL = control.TURN_CURVE_WHEEL;
		TURN_CURVE_TILT = control.TURN_CURVE_TILT;
		FORWARD_CURVE = control.FORWARD_CURVE;
		// The brake stays engaged until Forward has been called twice while not reversing.
		isBreaking = true;
		m_CarControl.brakeInput = breakForce;
    }


	public void Forward (float force)
	{
		if (Config.Step == Config.STEP_PLAYING_MISSION) {
			// Shapes the magnitude through the curve and keeps the sign; for example, a force of
			// -0.5 becomes -FORWARD_CURVE(0.5).
			float a = FORWARD_CURVE.Evaluate (Mathf.Abs (force)) * Mathf.Sign (force);
			
			// Pushing against the current motion above speed 1 brakes instead of only applying
			// reverse motor.
			if (Mathf.Abs (a) > 0.01f & Mathf.Abs (myCar.Speed) > 1f & Mathf.Sign (myCar.Speed) != Mathf.Sign (a)) {
				m_CarControl.brakeInput = breakForce;
			} else if (isBreaking) {
				isBreaking = false;
			}else if(! isBreaking){
				m_CarControl.brakeInput = 0f;
			}
			
			m_CarControl.motorInput = a;
		} else if (Config.Step == 5 && force != 0f) {
			Config.Step = Config.STEP_PLAYING_MISSION;
			isBreaking = false;
			m_CarControl.brakeInput = breakForce;
		}
	}
	
	public void Turn (float force)
	{
		if(Config.Step != Config.STEP_PLAYING_MISSION ) return;
		float a ;
		//(force = steer curve, maxinstence)
		if (Config.PadMode == 1) {
			// The curve is chosen by PadMode: 1 uses the stick curve, 2 uses the wheel curve, and
			// any other value uses the tilt curve.
			a = TURN_CURVE_STICK.Evaluate (Mathf.Abs (force)) * Mathf.Sign (force);
		} else if (Config.PadMode == 2) {
			a = TURN_CURVE_WHEEL.Evaluate (Mathf.Abs (force)) * Mathf.Sign (force);
		} else {
			a = TURN_CURVE_TILT.Evaluate (Mathf.Abs (force)) * Mathf.Sign (force);
		}
		// Steering is scaled to 70% of the curve's output.
		a *= 0.7f;
		m_CarControl.steerInput = a;
	}
	public void ResetView (bool b){
		if (Config.Step != Config.STEP_PLAYING_MISSION & Config.Step != 5) return;
		myCameraMove.setResetView (b);
	}
    public void ShowMap(bool b) {
        // Outside the allowed steps the map is always hidden, whatever b says.
        if (Config.Step != Config.STEP_PLAYING_MISSION & Config.Step != 5) { myMap.wholemapHide(); return; }
        
        if (b)
        {
            myMap.wholemapShow();
        }
        else
        {
            myMap.wholemapHide();
        }
    }
	public void RotateView (float x, float y)
	{
		if (Config.Step != Config.STEP_PLAYING_MISSION & Config.Step != 5)return;
		myCameraMove.setRotate (new Vector3 (x, y, 0f));
	}
	public void Action (){
		if (Config.Step != Config.STEP_PLAYING_MISSION & Config.Step != 5) return;
	}

	public void Breaks ()
	{
        if (Config.Step != Config.STEP_PLAYING_MISSION & Config.Step != 5) return;
        // The texture is refreshed with the negation of SetGyro's return value.
        bool gyroActiv = myGyrophare.SetGyro();
		myGui.RefreshBreakTexture (!gyroActiv);
    }
	//for trafficlight
	public void Reset (bool turn){
		m_CarControl.motorInput = 0f;
		if(turn )
		{
			m_CarControl.steerInput = Utils.nbRandomSens() * 0.6f ;
		}else{
			m_CarControl.steerInput = 0f;
		}
		
        m_CarControl.brakeInput = 0.5f;
		isBreaking = true;
		// The brake ends at breakForce, and the steer is either 0 or 0.6 times the value of
		// Utils.nbRandomSens.
		m_CarControl.brakeInput = breakForce ;
		myGyrophare.SetForceGyro(false);
		myGui.RefreshBreakTexture(true);
	}
}
