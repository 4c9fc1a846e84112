using UnityEngine;
using Xunit;

public class SplashTests
{
	[Fact]
	public void Splash_gives_way_to_the_menu_after_one_second()
	{
		Play.Scene(0);
		Play.Do("wait 0.96");
		Assert.Equal(0, Engine.buildIndex);
		Play.Do("wait 0.02");
		Assert.Equal(1, Engine.buildIndex);
	}
}
