// Stand-in for the Unity engine's built-in components. Rendering, sound and animation keep their state only
// (nothing is drawn or played); physics keeps colliders and bodies for Raycast and the host's contact events,
// with no simulation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();
		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			textureScales = new Dictionary<string, Vector2>(source.textureScales);
		}
		public void SetTextureScale(string property, Vector2 scale) => textureScales[property] = scale;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = { new Material() };
		/// <summary>
		/// Reading material gives the first material itself, the same object as sharedMaterial; in
		/// Unity, reading material first gives this renderer its own copy.
		/// </summary>
		public Material material { get => mats[0]; set => mats[0] = value; }
		public Material sharedMaterial { get => mats[0]; set => mats[0] = value; }
		public Material[] materials { get => mats; set => mats = value; }
	}
	public class MeshRenderer : Renderer { }
	public class TextMesh : Component { public string text = ""; public Color color = Color.white; }
	public class Light : Behaviour { public float intensity = 1; public Color color = Color.white; }
	public class FlareLayer : Behaviour { }
	public class Camera : Behaviour
	{
		public static Camera main => Scene.LiveComponents().OfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;
		public int playCount;
		public void Play() { playCount++; isPlaying = true; }
		public void Stop() => isPlaying = false;
	}
	public class AudioListener : Behaviour { public static bool pause { get; set; } }

	public class Animator : Behaviour
	{
		public float speed = 1;
		public string state = "";
		public void Play(string name) => state = name;
		/// <summary>
		/// The state changes at once; Unity blends into it over time.
		/// </summary>
		public void CrossFade(string name, float time) => state = name;
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}
	public class AnimationCurve
	{
		public Keyframe[] keys;
		/// <summary>
		/// Keys hold no tangents and Evaluate interpolates in straight lines; Unity evaluates
		/// Hermite tangents, which are zero for keys made with new Keyframe(time, value), so such
		/// curves ease in Unity but are linear here.
		/// </summary>
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToArray(); }
		public static AnimationCurve Linear(float t0, float v0, float t1, float v1) => new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1));
		/// <summary>Linear between keys, held flat outside them.</summary>
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (t <= keys[i].time)
					return Mathf.Lerp(keys[i - 1].value, keys[i].value, Mathf.InverseLerp(keys[i - 1].time, keys[i].time, t));
			return keys[keys.Length - 1].value;
		}
	}

	/// <summary>Legacy particle emitter: its settings, and Emit counts the particles it would show.</summary>
	public class ParticleEmitter : Component
	{
		public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission, emitterVelocityScale, angularVelocity, rndAngularVelocity;
		public Vector3 worldVelocity, localVelocity, rndVelocity;
		public bool rndRotation;
		public int particleCount;
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color, float rotation, float angularVelocity) => particleCount++;
	}

	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic, ContinuousSpeculative }
	[Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		/// <summary>
		/// Turns around transform.position; Unity turns around the body's world centre of mass.
		/// </summary>
		public Vector3 GetPointVelocity(Vector3 worldPoint) => velocity + Vector3.Cross(angularVelocity, worldPoint - transform.position);
	}

	public class PhysicMaterial : Object { }
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public PhysicMaterial sharedMaterial;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
		}
	}
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }

	public struct JointSpring { public float spring, damper, targetPosition; }
	public struct WheelHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float force, forwardSlip, sidewaysSlip;
	}
	public class WheelCollider : Collider
	{
		public float radius = 0.5f, suspensionDistance = 0.3f, rpm;
		public JointSpring suspensionSpring = new JointSpring { spring = 35000, damper = 4500, targetPosition = 0.5f };
		internal WheelHit? ground;
		public bool GetGroundHit(out WheelHit hit) { hit = ground ?? default; return ground.HasValue; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}
	public struct ContactPoint { public Vector3 point, normal; public Collider thisCollider, otherCollider; }
	public class Collision
	{
		public Vector3 relativeVelocity;
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject => collider.gameObject;
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 2;
		public const int DefaultRaycastLayers = ~(1 << IgnoreRaycastLayer);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(origin, direction, out hit, float.PositiveInfinity, DefaultRaycastLayers);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) => Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers);
		/// <summary>Nearest active box collider along the ray within maxDistance, on a layer of the mask; as Unity, not one the ray starts inside.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = default;
			Vector3 dir = direction.normalized;
			float best = maxDistance;
			// Only box colliders are tested; Unity also hits sphere, capsule and mesh colliders.
			foreach (BoxCollider box in Scene.LiveComponents().OfType<BoxCollider>())
			{
				int layer = box.gameObject.layer;
				// Layer 2 is skipped even when layerMask includes it; Unity hits it if the mask
				// names it.
				if (!box.enabled || layer == IgnoreRaycastLayer || (layerMask & (1 << layer)) == 0) continue;
				Transform t = box.transform;
				Vector3 o = t.InverseTransformPoint(origin) - box.center, p = t.InverseTransformPoint(origin + dir) - box.center;
				Vector3 d = p - o, h = box.size * 0.5f;
				float tmin = 0, tmax = best;
				int axis = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (Math.Abs(d[i]) < 1e-8f) { miss = o[i] < -h[i] || o[i] > h[i]; continue; }
					float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
					if (t1 > t2) (t1, t2) = (t2, t1);
					if (t1 > tmin) { tmin = t1; axis = i; }
					tmax = Math.Min(tmax, t2);
					miss = tmin > tmax;
				}
				if (miss || axis < 0 || tmin > best) continue;
				best = tmin;
				Vector3 n = Vector3.zero;
				if (axis >= 0) n[axis] = -Math.Sign(d[axis]);
				hit = new RaycastHit { point = origin + dir * tmin, distance = tmin, collider = box, normal = t.TransformDirection(n).normalized };
			}
			return hit.collider != null;
		}
	}
}
