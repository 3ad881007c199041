/*
 * Checks the city feature as a player meets it: pressing the city menu, a country and a city
 * button, then reading shown texts and saved prefs. Each Start reloads the scene on the same prefs
 * file, so anything seen after a restart must have been saved. The asserted numbers give the
 * prices: Istanbul (34) costs 53130 and needs a car, Paris (92) costs 5470300 and needs a
 * speedboat, and a bike costs 37200.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CityTests : GameTest
{
	[Fact]
	public void UnlockingACityShowsTheBalanceAtOnceAndTheMoveSurvivesARestart()
	{
		SaveGame(60000, cars: 1);
		Start();
		Assert.True(Scene.Press("ButtonCar"));
		Assert.True(Scene.Press("ButtonSelectCity"));
		Assert.True(Scene.Press("ButtonSelectDomestic"));
		Assert.True(Scene.PressCity(34));
		// 60000 less Istanbul's 53130 leaves 6870, shown right after the press with no frame
		// stepped.
		Assert.Equal("6870", Shown("Distance"));
		Assert.Equal("Istanbul has been unlocked!", Shown("TextInfo"));

		// The reload still shows Istanbul as the current city, so the move was written to prefs.
		Start();
		Assert.Equal("Istanbul...", Shown("TextCity"));
	}

	[Fact]
	public void ARestartBringsBackDistancesVehiclesUnlockedCitiesAndTheCityMovedTo()
	{
		Start();
		// A fresh game has only Ankara (6) open.
		Assert.Equal(new[] { 6 }, OpenCities());

		SaveGame(100000, cars: 1);
		Start();
		Assert.True(Scene.Press("ButtonBike"));
		// The first press only switches to the bike; the second buys one, taking bikes from 1 to
		// 2.
		Assert.True(Scene.Press("ButtonBike"));
		Assert.True(Scene.Press("ButtonCar"));
		GoTo("ButtonSelectDomestic", 34);
		GoTo("ButtonSelectDomestic", 6);

		Start();
		// 100000 − 37200 for the bike − 53130 for Istanbul = 9670; moving back to the already open
		// Ankara costs nothing, and spending never lowers TotalDistance.
		Assert.Equal("9670", Shown("Distance"));
		Assert.Equal("1000000", Shown("TextTotalDistance"));
		Assert.Equal("2", Shown("TextBike"));
		Assert.Equal("1", Shown("TextCar"));
		Assert.Equal("Ankara...", Shown("TextCity"));
		Assert.Equal(new[] { 6, 34 }, OpenCities());
	}

	[Fact]
	public void TheCityMenuShowsTheChoiceThenACountrysCitiesAndBackReturns()
	{
		Start();
		Assert.True(Scene.Press("ButtonSelectCity"));
		Assert.Equal("ButtonSelectDomestic ButtonSelectForeign ButtonBack", OnScreen());
		Assert.True(Scene.Press("ButtonSelectDomestic"));
		Assert.Equal("ButtonBack CanvasTurkeyCities", OnScreen());
		// Find sees only objects active in the hierarchy, so Paris under the hidden Europe canvas
		// is not found.
		Assert.Null(GameObject.Find("Paris"));
		Assert.NotNull(GameObject.Find("Istanbul"));

		Assert.True(Scene.Press("ButtonBack"));
		Run(0.04);
		Assert.Equal("CanvasClick Click ButtonRun ButtonRunningshoe ButtonSkateboard ButtonBycycle ButtonBike ButtonCar ButtonSpeedboat ButtonPlane ButtonSelectCity", OnScreen());

		Assert.True(Scene.Press("ButtonSelectCity"));
		Assert.True(Scene.Press("ButtonSelectForeign"));
		Assert.Equal("ButtonBack CanvasEuropeCities", OnScreen());
		Assert.NotNull(GameObject.Find("Paris"));
	}

	[Fact]
	public void CitiesNeedABigEnoughVehicleAndMoreDistanceThanTheirPrice()
	{
		Start();
		GoTo("ButtonSelectDomestic", 34);
		Assert.Equal("You need a car or bigger vehicle...", Shown("TextInfo"));

		SaveGame(53130, cars: 1);
		Start();
		Assert.True(Scene.Press("ButtonCar"));
		GoTo("ButtonSelectDomestic", 34);
		// Having exactly Istanbul's 53130 is still refused; 53131 unlocks it and leaves 1.
		Assert.Equal("You need 0 more resources", Shown("TextInfo"));
		Assert.Equal(new[] { 6 }, OpenCities());
		PlayerPrefs.SetInt("DistanceMeter", 53131);
		Start();
		GoTo("ButtonSelectDomestic", 34);
		Assert.Equal("1", Shown("Distance"));
		Assert.Equal(new[] { 6, 34 }, OpenCities());

		GoTo("ButtonSelectDomestic", 6);
		Run(0.6);
		Assert.Equal("1", Shown("Distance"));
		Assert.Equal("Ankara...", Shown("TextCity"));

		// Cities numbered above 81 sit on the Europe canvas; Paris needs a speedboat.
		GoTo("ButtonSelectForeign", 92);
		Assert.Equal("You need a speedboat or bigger vehicle...", Shown("TextInfo"));
		SaveGame(60000, cars: 1, speedboats: 1);
		Start();
		Assert.True(Scene.Press("ButtonSpeedboat"));
		GoTo("ButtonSelectForeign", 92);
		// 60000 + 5410300 gives Paris's price of 5470300, so 5500000 leaves 29700.
		Assert.Equal("You need 5410300 more resources", Shown("TextInfo"));
		PlayerPrefs.SetInt("DistanceMeter", 5500000);
		Start();
		GoTo("ButtonSelectForeign", 92);
		Assert.Equal("Paris has been unlocked!", Shown("TextInfo"));
		Assert.Equal("29700", Shown("Distance"));
	}

	[Fact]
	public void ACitysPhotosShowInTurnAndAMoveHidesTheOldOne()
	{
		SaveGame(60000, cars: 1);
		Start();
		Assert.Equal("Ankara...", Shown("TextCity"));
		Assert.Equal("ankara photo 1", Photos());
		// Each Run(6) moves the slideshow one photo on, wrapping from the third back to the first.
		Run(6);
		Assert.Equal("ankara photo 2", Photos());
		Run(6);
		Assert.Equal("ankara photo 3", Photos());
		Run(6);
		Assert.Equal("ankara photo 1", Photos());

		Assert.True(Scene.Press("ButtonCar"));
		GoTo("ButtonSelectDomestic", 34);
		Run(0.6);
		// Only one photo is active, so Ankara's is hidden after the move.
		Assert.Equal("istanbul photo 1", Photos());
		Run(7);
		Assert.Equal("istanbul photo 2", Photos());
	}

	static void GoTo(string country, int city)
	{
		Assert.True(Scene.Press("ButtonSelectCity"));
		Assert.True(Scene.Press(country));
		Assert.True(Scene.PressCity(city));
	}

	static int[] OpenCities()
	{
		// The saved array is indexed by city number with 1 for open; index 0 and closed cities are
		// dropped, so a 1 at index 6 alone gives [6].
		return PlayerPrefsX.GetIntArray("IsOpenedCity").Select((open, city) => open == 1 ? city : 0).Where(city => city > 0).ToArray();
	}

	/// <summary>The buttons and canvases on screen, city buttons and texts aside.</summary>
	static string OnScreen()
	{
		// Names come in the order the scene created the objects.
		return string.Join(" ", Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Text>() == null
			&& o.GetComponent<Toggle>() == null && o.GetComponent<Slider>() == null && o.name != "GameManager"
			&& !o.name.Contains(" photo ") && !Scene.Cities.ContainsValue(o)).Select(o => o.name));
	}

	static string Photos()
	{
		return string.Join(", ", Engine.Objects.Where(o => o.activeInHierarchy && o.name.Contains(" photo ")).Select(o => o.name));
	}
}
