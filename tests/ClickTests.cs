/*
 * Checks clicking, auto-click, keys, vehicle purchases and messages by pressing scene objects and
 * stepping fixed 20 ms frames through GameTest. A bar of 24 clicks pays 100 on foot and 300 with
 * running shoes, which cost 2480. A bike costs 37200. Holding more than ten of one vehicle trades
 * ten of it for the next one up. Prefs are written before Start, so each case begins from a chosen
 * saved game.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClickTests : GameTest
{
	[Fact]
	public void TheTwentyFourthClickPaysTheWalkingDistanceAndSaves()
	{
		Start();
		Click(23);
		Assert.Equal("0", Shown("Distance"));
		// Each click fills 1/24 of the bar; comparing to 4 digits absorbs float rounding.
		Assert.Equal(23f / 24, Bar, 4);

		Click(1);
		// The 24th click pays 100, empties the bar and saves the new distance at once.
		Assert.Equal("100", Shown("Distance"));
		Assert.Equal("100", Shown("TextTotalDistance"));
		Assert.Equal(0f, Bar);
		Assert.Equal(100, PlayerPrefs.GetInt("DistanceMeter"));
	}

	[Fact]
	public void ARestartKeepsTheEmptiedBarAndWhatAFirstPurchaseLeft()
	{
		PlayerPrefs.SetInt("DistanceMeter", 2900);
		PlayerPrefs.SetInt("TotalDistance", 2900);
		Start();
		Click(24);
		Assert.True(Scene.Press("ButtonRunningshoe"));
		// 2900 + 100 = 3000, less the shoes' 2480, leaves 520, which the restart reads back from
		// prefs.
		Assert.Equal("520", Shown("Distance"));

		Start();
		Assert.Equal(0f, Bar);
		Assert.Equal("1", Shown("TextRunningshoe"));
		Assert.Equal("520", Shown("Distance"));
	}

	[Fact]
	public void LeftAltCountsAsOneClick()
	{
		Start();
		Engine.PressKey(KeyCode.LeftAlt);
		Run(0.02);
		// Run(0.02) is one frame; Input.GetKeyDown reads true only in the Update of the frame
		// after PressKey.
		Assert.Equal(1f / 24, Bar, 4);
	}

	[Fact]
	public void AutoClickHidesClickAndPaysABarAboutEverySecond()
	{
		Start();
		Assert.True(Scene.Press("AutoClick_toggle"));
		// After 0.5 s the Click button is hidden but nothing is paid yet; by 1 s one full bar has
		// paid 100.
		Run(0.5);
		Assert.Null(GameObject.Find("Click"));
		Assert.Equal("0", Shown("Distance"));
		Run(0.5);
		Assert.Equal("100", Shown("Distance"));

		Assert.True(Scene.Press("AutoClick_toggle"));
		Run(0.04);
		Assert.NotNull(GameObject.Find("Click"));
	}

	[Fact]
	public void RunningShoesAreRefusedShortOfTheirPriceAndBoughtAboveIt()
	{
		PlayerPrefs.SetInt("DistanceMeter", 2400);
		PlayerPrefs.SetInt("TotalDistance", 2500);
		Start();
		Assert.True(Scene.Press("ButtonRunningshoe"));
		// 2400 + 80 = 2480, the shoes' price; TotalDistance 2500 makes the button pressable, but
		// the spendable DistanceMeter falls short.
		Assert.Equal("You need 80 more resources. Travel more..", Shown("TextInfo"));

		Click(24);
		Assert.True(Scene.Press("ButtonRunningshoe"));
		Run(0.04);
		// 2400 + 100 − 2480 = 20; the next bar pays 300 with shoes, giving 320.
		Assert.Equal("20", Shown("Distance"));
		Assert.Equal("1", Shown("TextRunningshoe"));
		Assert.Equal("Running...", Shown("TextByVehicle"));
		Click(24);
		Assert.Equal("320", Shown("Distance"));
	}

	[Fact]
	public void BikesAreBoughtWhileRidingAndMoreThanTenMakeACar()
	{
		SaveGame(200000, bikes: 7);
		Start();
		Assert.True(Scene.Press("ButtonCar"));
		Assert.Equal("You need 4 more bike to buy a car...", Shown("TextInfo"));

		Assert.True(Scene.Press("ButtonBike"));
		// The first press only switches to the bike; each later press buys one, and four cost 4 ×
		// 37200 = 148800, leaving 51200.
		Assert.Equal("200000", Shown("Distance"));
		Assert.Equal("Riding Bike...", Shown("TextByVehicle"));
		for (int i = 0; i < 4; i++)
		{
			Assert.True(Scene.Press("ButtonBike"));
		}
		Assert.Equal("51200", Shown("Distance"));
		Assert.Equal("11", Shown("TextBike"));

		Assert.True(Scene.Press("ButtonCar"));
		// Eleven bikes become one bike and one car, so the car takes ten bikes.
		Assert.Equal("1", Shown("TextBike"));
		Assert.Equal("1", Shown("TextCar"));
		Assert.Equal("Driving Car...", Shown("TextByVehicle"));
	}

	[Fact]
	public void MoreThanTenCarsMakeASpeedboatAndMoreThanTenOfEachAPlane()
	{
		SaveGame(0, cars: 21, speedboats: 10);
		Start();
		Assert.True(Scene.Press("ButtonPlane"));
		// Each number is 11 minus the count held: 11 − 21 = −10 cars and 11 − 10 = 1 speedboat.
		Assert.Equal("You need -10 car and 1 speedboat to buy a plane...", Shown("TextInfo"));

		Assert.True(Scene.Press("ButtonSpeedboat"));
		Assert.Equal("10", Shown("TextSpeedboat"));
		Assert.True(Scene.Press("ButtonSpeedboat"));
		// The first press switched to the speedboat; the second traded ten of the 21 cars for one.
		Assert.Equal("11", Shown("TextCar"));
		Assert.Equal("11", Shown("TextSpeedboat"));

		Assert.True(Scene.Press("ButtonPlane"));
		Assert.Equal("1", Shown("TextCar"));
		Assert.Equal("1", Shown("TextSpeedboat"));
		Assert.Equal("1", Shown("TextPlane"));
		Assert.Equal("By Plane", Shown("TextByVehicle"));
	}

	[Fact]
	public void VehicleButtonsBecomePressableAsProgressGrows()
	{
		Start();
		// One flag per vehicle button in the order listed in Pressable, 1 for pressable; a fresh
		// game can only run.
		Assert.Equal("10000000", Pressable());

		PlayerPrefs.SetInt("DistanceMeter", 2500);
		PlayerPrefs.SetInt("TotalDistance", 2500);
		Start();
		Assert.Equal("11000000", Pressable());
		Assert.True(Scene.Press("ButtonRunningshoe"));
		Run(0.04);
		Assert.Equal("11100000", Pressable());

		SaveGame(0);
		Start();
		// Owning a bike makes the car pressable, a car the speedboat, and a speedboat the plane.
		Assert.Equal("11111100", Pressable());
		SaveGame(0, cars: 1);
		Start();
		Assert.Equal("11111110", Pressable());
		SaveGame(0, cars: 1, speedboats: 1);
		Start();
		Assert.Equal("11111111", Pressable());
	}

	static string Pressable()
	{
		string flags = "";
		foreach (string name in new[] { "ButtonRun", "ButtonRunningshoe", "ButtonSkateboard", "ButtonBycycle", "ButtonBike", "ButtonCar", "ButtonSpeedboat", "ButtonPlane" })
		{
			flags += GameObject.Find(name).GetComponent<Button>().interactable ? "1" : "0";
		}
		return flags;
	}

	[Fact]
	public void AMessageHidesThreeSecondsAfterTheLastOne()
	{
		PlayerPrefs.SetInt("TotalDistance", 2500);
		Start();
		Assert.True(Scene.Press("ButtonRunningshoe"));
		Run(2);
		Assert.True(Scene.Press("ButtonRunningshoe"));
		// The second message at 2 s restarts the 3 s timer, so TextInfo is still shown at 4.9 s
		// and gone by 5.1 s.
		Run(2.9);
		Assert.NotNull(GameObject.Find("TextInfo"));
		Run(0.2);
		Assert.Null(GameObject.Find("TextInfo"));
	}

	[Fact]
	public void EscapeQuits()
	{
		Start();
		Engine.PressKey(KeyCode.Escape);
		Run(0.02);
		Assert.True(Application.isQuitting);
	}
}
