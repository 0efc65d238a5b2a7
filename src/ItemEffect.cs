/*
 * Names the visual effects an item can use: pulsing, fading or none.
 */
using UnityEngine;

public enum ItemEffect {
	Pulsing,
	Fade,
	None
}
