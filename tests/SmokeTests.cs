/*
 * Checks that Splash switches to Menu between 3.9 and 4.1 seconds and logs the scene change.
 */
using UnityEngine;
using Xunit;

public class SmokeTests : Play
{
	[Fact]
	public void SplashMovesToTheMenuAfterFourSeconds()
	{
		Run("load Splash", "wait 3.9");
		Assert.Equal("Splash", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Contains("[scene] Menu", Printed);
	}
}
