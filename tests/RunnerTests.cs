using System.Linq;
using UnityEngine;
using Xunit;

public class RunnerTests : GameTest
{
	[Fact]
	public void SplashFadesThenLoadsTheMainMenu()
	{
		Start(0);
		Run("wait 3.5");
		Assert.False(Find("Fade").GetComponent<TweenColor>().forward);
		Run("wait 0.3");
		Assert.True(Find("Fade").GetComponent<TweenColor>().forward);
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 1");
		Assert.Equal(1, Application.loadedLevel);
	}
}
