/*
 * Chains AIChecks components through nextId, each with a distance threshold defaulting to 10.
 */
using UnityEngine;

public class AIChecks : MonoBehaviour {

	public AIChecks nextId;
	public float minDistanceOK = 10;
}
