/*
 * Checks visual components in the started game: car colours taken from Config and from saved
 * prefs, weather switching, and the wheel, skid and impact effects of CarVisuals. The wheel test
 * builds a car by hand with four CarWheels, pivots and meshes over a box ground and a wall. It
 * feeds ground hits and collisions through Host before each frame.
 */
using UnityEngine;
using Xunit;

public class VisualsTests
{
	// garage car follows COLORCAR live; other cars take the saved "color-car1" colour, black when none
	[Fact]
	public void CarColourGarageLiveOthersSaved()
	{
		Play.Game();
		var c = new CarColor[3];
		for (int i = 0; i < 3; i++)
		{
			// Only the third car sees color-car1-r set, so its saved colour is red. The second,
			// with nothing saved, is black.
			if (i == 2) PlayerPrefs.SetFloat("color-car1-r", 1);
			var g = GameScene.Obj("C" + i);
			g.AddComponent<MeshRenderer>();
			c[i] = g.AddComponent<CarColor>();
			c[i].isUpd = i == 0;
			c[i].notGarage = i > 0;
			g.SetActive(true);
			Host.Frame();
		}
		// Only the garage car, which has isUpd set, follows the change to blue.
		Config.COLORCAR = Color.blue;
		Host.Frame();
		Assert.Equal(Color.blue, c[0].rend.material.color);
		Assert.Equal(Color.black, c[1].rend.material.color);
		Assert.Equal(Color.red, c[2].rend.material.color);
	}

	// rain dims and fogs; fixico.fix reaches the scene's fixWeather; changeFod sets the flare layer on each enable
	[Fact]
	public void WeatherRainFixAndFlare()
	{
		Play.Game();
		var w = GameObject.Find("SkyBox").GetComponent<fixWeather>();
		var l = GameObject.Find("Directional light").GetComponent<Light>();
		w.rainLightIntens = 0.4f;
		// Rain turns fog on and dims the light to rainLightIntens.
		w.changeOnRain();
		Assert.True(RenderSettings.fog);
		Assert.Equal(0.4f, l.intensity);
		w.rainSky.SetActive(true);
		w.normSky.SetActive(false);
		l.color = Color.red;
		var o = GameScene.Obj("Ico");
		o.AddComponent<fixico>().fixw = w;
		var f = o.AddComponent<changeFod>();
		o.SetActive(true);
		// The static fix reaches the fixWeather given through fixw and undoes the rain: no fog,
		// full white light and the normal sky back.
		fixico.fix();
		Assert.False(RenderSettings.fog);
		Assert.Equal(1f, l.intensity);
		Assert.Equal(Color.white, l.color);
		Assert.True(w.normSky.activeSelf);
		Assert.False(w.rainSky.activeSelf);
		var flare = Camera.main.GetComponent<FlareLayer>();
		Assert.False(flare.enabled);
		f.enabl = true;
		// The flare layer is set on enable, so the component is turned off and on again after
		// enabl changes.
		f.enabled = false;
		f.enabled = true;
		Assert.True(flare.enabled);
	}

	// wheel meshes on the ground (full drop without), steering, spin, skidmarks then smoke, x6, impact once, drag
	[Fact]
	public void CarVisualsWheelsSlipAndContacts()
	{
		Play.Game();
		var sk = GameScene.Obj("Skid").AddComponent<Skidmarks>();
		var pe = GameScene.Obj("Smoke", sk.gameObject).AddComponent<ParticleEmitter>();
		pe.minEmission = pe.maxEmission = 50;
		var ground = GameScene.At(GameScene.Obj("Ground"), 0, -2, 0);
		var gc = GameScene.Box(ground, false, 4);
		var wall = GameScene.At(GameScene.Obj("Wall"), 0, 0.6f, 5);
		var wc = GameScene.Box(wall, false);
		var car = GameScene.At(GameScene.Obj("Car"), 0, 0.6f, 0);
		var rb = car.AddComponent<Rigidbody>();
		var box = GameScene.Box(car, false);
		var cc = car.AddComponent<CarControl>();
		var cv = car.AddComponent<CarVisuals>();
		cv.ignoredColliders = new Collider[] { box };
		var w = new CarWheel[4];
		var m = new Transform[4];
		var p = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			float x = i % 2 == 0 ? -0.8f : 0.8f, z = i < 2 ? 1.3f : -1.3f;
			w[i] = GameScene.At(GameScene.Obj("W" + i, car), x, 0.6f, z).AddComponent<CarWheel>();
			w[i].gameObject.AddComponent<WheelCollider>();
			p[i] = GameScene.At(GameScene.Obj("P" + i, car), x, 0.6f, z * 1.2f).transform;
			m[i] = GameScene.Obj("M" + i, p[i].gameObject).transform;
		}
		cc.WheelFL = w[0]; cc.WheelFR = w[1]; cc.WheelRL = w[2]; cc.WheelRR = w[3];
		cv.PivotFL = p[0]; cv.PivotFR = p[1]; cv.PivotRL = p[2]; cv.PivotRR = p[3];
		cv.MeshFL = m[0]; cv.MeshFR = m[1]; cv.MeshRL = m[2]; cv.MeshRR = m[3];
		cv.SteeringWheel = GameScene.Obj("SW", car).transform;
		foreach (var g in new[] { sk.gameObject, ground, wall, car }) g.SetActive(true);
		cc.steerInput = 0.5f;
		Host.Frame();
		// Half steer turns the front mesh 17.5 degrees, which is half of 35, and the steering
		// wheel 100. The rear meshes do not turn.
		Assert.Equal(0.48f, m[0].position.y, 3);
		Assert.Equal(1.3f, m[0].position.z, 3);
		Assert.Equal(17.5f, m[0].localEulerAngles.y, 2);
		Assert.Equal(0f, m[2].localEulerAngles.y, 2);
		Assert.Equal(100f, cv.SteeringWheel.localEulerAngles.z, 2);
		ground.SetActive(false);
		Host.Frame();
		// With the ground gone, the mesh drops from 0.48 to 0.28.
		Assert.Equal(0.28f, m[0].position.y, 3);
		ground.SetActive(true);
		rb.velocity = new Vector3(0, 0, 10);
		var h = new WheelHit { collider = gc, normal = Vector3.up, force = 35000 };
		foreach (var x in w) Host.SetGroundHit(x.getWheelCollider(), h);
		Host.Frame();
		Assert.Equal(22.92f, m[2].localEulerAngles.x, 1);
		Assert.Equal(0, sk.markCount);
		h.sidewaysSlip = 2.2f;
		foreach (var x in w) Host.SetGroundHit(x.getWheelCollider(), h);
		Host.Frame();
		// A sideways slip of 2.2 leaves one mark per wheel, four in all, but smoke appears only
		// after three seconds.
		Assert.Equal(4, sk.markCount);
		Assert.Equal(0, pe.particleCount);
		Host.Run(3);
		Assert.True(pe.particleCount > 0);
		cv.x6 = true;
		Host.Frame();
		Assert.Equal(0.48f, m[0].position.y, 3);
		// With x6 set, the mesh follows its pivot, which is placed at z times 1.2, so 1.3 becomes
		// 1.56.
		Assert.Equal(1.56f, m[0].position.z, 3);
		Host.Collide(box, wc, new Vector3(0, 0, -10));
		Host.Frame();
		Assert.Equal(-10f, cv.localImpactVelocity.z, 3);
		Host.Frame();
		// The impact velocity lasts one frame and is zero on the next.
		Assert.Equal(Vector3.zero, cv.localImpactVelocity);
		rb.velocity = new Vector3(0, 0, 0.5f);
		Host.Collide(box, wc, new Vector3(0, 0, -0.5f));
		Host.Frame();
		// A contact at 0.5 records no impact but gives a forward drag velocity.
		Assert.Equal(Vector3.zero, cv.localImpactVelocity);
		Assert.True(cv.localDragVelocity.z > 0);
	}
}
