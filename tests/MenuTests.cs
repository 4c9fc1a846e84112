using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void Gun_choice_reaches_the_level()
	{
		Scene(1);
		Do("click select_animal 1");
		Assert.True(Shown("levelSelection"));
		Do("click level1", "wait 5.02");
		Assert.Equal(2, Engine.buildIndex);
		Assert.True(Shown("gun2"));
		Assert.False(Shown("gun1"));
	}
}
