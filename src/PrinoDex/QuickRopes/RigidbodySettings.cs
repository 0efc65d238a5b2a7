/*
 * Serializable set of Rigidbody values edited in the Inspector: mass at least 0.001, drags
 * non-negative, solver iterations between 6 and 100.
 */
using UnityEngine;

namespace PrinoDex.QuickRopes
{
	[System.Serializable]
	public struct RigidbodySettings
	{
		[Min(0.001f)]public float mass;
		[Min(0)]public float drag;
		[Min(0)]public float angularDrag;
		public bool useGravity;
		public bool isKinematic;
		public RigidbodyInterpolation interpolate;
		public CollisionDetectionMode collisionDetection;
		[SerializeField]public RigidbodyConstraints constraints;
		[Range(6,100)]public int solverCount;
	}
}
