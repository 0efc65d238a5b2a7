/*
 * Checks small components one at a time, each on a freshly reset bare scene made by Make.
 */
using UnityEngine;
using Xunit;

// small behaviours, each on a bare scene.
public class SmallTests
{
	static T Make<T>(string name = "obj") where T : Component
	{
		Play.Fresh();
		return new GameObject(name).AddComponent<T>();
	}

	[Fact]
	public void MuehlenradTurnsTenDegreesASecond()
	{
		var wheel = Make<Muehlenrad>();
		Host.Run(2, 0.05f);
		// Two seconds at ten degrees a second give 20 degrees about z.
		Assert.Equal(20f, wheel.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void CopyYCopiesTheLocalPose()
	{
		var copy = Make<copyY>();
		copy.CopyObj = new GameObject("src").transform;
		copy.CopyObj.localPosition = new Vector3(1, 2, 3);
		copy.CopyObj.localEulerAngles = new Vector3(0, 90, 0);
		Host.Frame();
		Assert.Equal(new Vector3(1, 2, 3), copy.transform.localPosition);
		Assert.Equal(90f, copy.transform.localEulerAngles.y, 3);
	}

	[Fact]
	public void SingletonKeepsTheFirstCopy()
	{
		var one = Make<MyUnitySingleton>("one");
		var two = new GameObject("two").AddComponent<MyUnitySingleton>();
		Host.Frame();
		Assert.Same(one, MyUnitySingleton.Instance);
		// The second copy's object is destroyed, and the first stays the instance.
		Assert.False(two.gameObject);
		Assert.True(one.gameObject);
	}

	[Fact]
	public void PlayerprefsDeleteWipesThePrefs()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("GarageMessageShowed", 1);
		new GameObject("wipe").AddComponent<playerprefsDelete>();
		// Adding the component is enough to delete the key.
		Assert.False(PlayerPrefs.HasKey("GarageMessageShowed"));
	}

	/// <summary>
	/// 0.17 and 0.82 are yellow, 0.5 is green, and 1.5 and -1 are red. The bar's width is the value
	/// clamped to 0..1.
	/// </summary>
	[Theory]
	[InlineData(0.5f, "green")]
	[InlineData(0.17f, "yellow")]
	[InlineData(0.82f, "yellow")]
	[InlineData(1.5f, "red")]
	[InlineData(-1f, "red")]
	public void ValueProgressColoursByValue(float speed, string colour)
	{
		var bar = Make<valueProgress>();
		bar.bar = new GameObject("bar").transform;
		bar.mesho = bar.gameObject.AddComponent<MeshRenderer>();
		bar.Green = Color.green; bar.Yellow = Color.yellow; bar.Red = Color.red;
		bar.speed = speed;
		Host.Run(0.04f);
		Color expected = colour == "green" ? Color.green : colour == "yellow" ? Color.yellow : Color.red;
		Assert.Equal(expected, bar.mesho.material.color);
		Assert.Equal(Mathf.Clamp01(speed), bar.bar.localScale.x);
	}
}
