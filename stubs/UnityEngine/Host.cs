// Host hooks: not Unity API. What the engine itself does around the scripts (run a frame, hold the Resources
// assets, read the device's input and screen, report trigger and collision contacts), for the start and the tests.
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public static void Frame(float dt = 0.02f) => Scene.Frame(dt);
		public static void Run(float seconds, float dt = 0.02f)
		{
			for (int i = (int)System.Math.Round(seconds / dt); i > 0; i--) Frame(dt);
		}

		/// <summary>A new prefab root stored under a Resources path: it is outside the scene and does not run
		/// until instantiated. Parent children to it before adding their components.</summary>
		public static GameObject Asset(string path)
		{
			var g = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { isAssetRoot = true };
			Resources.assets[path] = g;
			return g;
		}
		public static void SetAsset(string path, Object asset) => Resources.assets[path] = asset;

		public static void Axis(string name, float value) => Input.axes[name] = value;
		public static void Button(string name, bool down)
		{
			if (down && Input.held.Add(name)) Input.pressed.Add(name);
			if (!down) Input.held.Remove(name);
		}

		/// <summary>OnTriggerEnter (or the message named) on both sides, each told the other collider.</summary>
		public static void Trigger(Collider trigger, Collider other, string message = "OnTriggerEnter")
		{
			Tell(trigger, message, other);
			Tell(other, message, trigger);
		}
		/// <summary>OnCollisionEnter, or OnCollisionStay, on both sides with one contact between them.</summary>
		public static void Collide(Collider a, Collider b, Vector3 relativeVelocity, bool stay = false)
		{
			Vector3 p = (a.transform.position + b.transform.position) * 0.5f, n = (a.transform.position - b.transform.position).normalized;
			string m = stay ? "OnCollisionStay" : "OnCollisionEnter";
			Tell(a, m, new Collision { collider = b, relativeVelocity = relativeVelocity, contacts = new[] { new ContactPoint { point = p, normal = n, thisCollider = a, otherCollider = b } } });
			Tell(b, m, new Collision { collider = a, relativeVelocity = relativeVelocity, contacts = new[] { new ContactPoint { point = p, normal = -n, thisCollider = b, otherCollider = a } } });
		}
		static void Tell(Collider c, string message, object arg)
		{
			if (!c || !c.gameObject.live) return;
			Scene.Send(c.gameObject, message, arg, true);
			Rigidbody body = c.attachedRigidbody;
			if (body && body.gameObject != c.gameObject) Scene.Send(body.gameObject, message, arg, true);
		}

		public static void SetScreen(int width, int height, float dpi) { Screen.width = width; Screen.height = height; Screen.dpi = dpi; }
		public static void SetPlatform(RuntimePlatform platform) => Application.platform = platform;
		public static void SetGroundHit(WheelCollider wheel, WheelHit? hit) => wheel.ground = hit;

		/// <summary>Empties the scene, time, prefs, assets and input, and puts the device back to its defaults.</summary>
		public static void Clear()
		{
			Scene.Clear();
			Time.time = 0;
			Time.deltaTime = 0.02f;
			PlayerPrefs.DeleteAll();
			Resources.assets.Clear();
			Input.axes.Clear();
			Input.held.Clear();
			Input.pressed.Clear();
			SetScreen(1280, 720, 96);
			Application.platform = RuntimePlatform.LinuxPlayer;
			RenderSettings.fog = false;
			AudioListener.pause = false;
			Random.InitState(1);
		}
	}
}
