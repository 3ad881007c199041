using UnityEngine;
using Xunit;

public class ClickTests : GameTest
{
	[Fact]
	public void TheTwentyFourthClickPaysTheWalkingDistanceAndSaves()
	{
		Start();
		Click(23);
		Assert.Equal("0", Shown("Distance"));
		Assert.Equal(23f / 24, Bar, 4);

		Click(1);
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
		Assert.Equal("520", Shown("Distance"));

		Start();
		Assert.Equal(0f, Bar);
		Assert.Equal("1", Shown("TextRunningshoe"));
		Assert.Equal("520", Shown("Distance"));
	}
}
