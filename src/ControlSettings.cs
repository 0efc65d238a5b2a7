/*
 * Holds four response curves; each maps input 0 to 0 and 1 to 1 in a straight line unless set
 * otherwise.
 */
using UnityEngine;

public class ControlSettings : MonoBehaviour {

	public AnimationCurve TURN_CURVE_STICK = AnimationCurve.Linear(0, 0, 1, 1);
	public AnimationCurve TURN_CURVE_WHEEL = AnimationCurve.Linear(0, 0, 1, 1);
	public AnimationCurve TURN_CURVE_TILT = AnimationCurve.Linear(0, 0, 1, 1);
	public AnimationCurve FORWARD_CURVE = AnimationCurve.Linear(0, 0, 1, 1);
}
