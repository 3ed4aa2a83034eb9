using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void Splash()
	{
		Player.Reset();
		new GameObject("splash").AddComponent<SplashScreenScript>();
		Player.Run(1.4f);
		Assert.Equal(0, Application.loadedLevel);
		Player.Run(0.15f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
