using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
	[Fact]
	public void Level_5_won_by_shooting_shows_completion_pays_and_unlocks_level_6()
	{
		Scene(2, ("SelectLevel", 5), ("HighestLevelA1", 4), ("TotalCoins", 100));
		Do("click press_ok", "wait 1");
		for (int shot = 0; shot < 6; shot++)
			Do("click fire");
		Do("wait 2.02");
		Assert.Equal(3, Engine.buildIndex);
		Assert.True(Shown("levelComplete"));
		Assert.False(Shown("levelFail"));
		int pay = PlayerPrefs.GetInt("TotalTime") * 10 + 600;
		Assert.InRange(pay, 2000, 2100);
		Assert.Equal("Total    : " + pay, Text("t_total"));
		Assert.Equal(100 + pay, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(5, PlayerPrefs.GetInt("HighestLevelA1"));
	}
}
