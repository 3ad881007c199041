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
}
