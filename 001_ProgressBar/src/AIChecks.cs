using UnityEngine;

/// <summary>
/// Each check links to the next through nextId. minDistanceOK defaults to 10.
/// </summary>
public class ManCheck : MonoBehaviour {

	public ManCheck nextId;
	public float minDistanceOK = 10;
}
