using UnityEngine;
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
		Assert.Equal("6870", Shown("Distance"));
		Assert.Equal("Istanbul has been unlocked!", Shown("TextInfo"));

		Start();
		Assert.Equal("Istanbul...", Shown("TextCity"));
	}
}
