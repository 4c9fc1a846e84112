/*
 * xUnit tests drive the level scene (build index 2) and the result scene (3) through the Play
 * helpers. Each test starts from Scene with a build index and pref pairs, then issues the command
 * strings that Example.Command reads, such as click fire or wait 2. They check the outcome through
 * texts on screen, which objects are shown, saved prefs, printed lines and static fields of the
 * scripts. Some tests write those static fields directly, such as level_handelling.totSoldiers or
 * totBullet, to reach a state without playing up to it. A wait counts in frames of 0.02 s of
 * scaled time.
 */
using System.Linq;
using n_level_handelling;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Play;

public class LevelTests
{
	/// <summary>
	/// Rows are level, environment, soldiers to kill, seconds, bullets and briefing suffix. Levels
	/// 9 and 10 reuse environments 7 and 8, and a bullet count of 0 means the level keeps no count.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 2, 120, 0, "")]
	[InlineData(2, 2, 3, 120, 0, "")]
	[InlineData(3, 3, 4, 120, 0, " AND FIND THE GIRL")]
	[InlineData(4, 4, 5, 120, 0, "")]
	[InlineData(5, 5, 6, 150, 12, "")]
	[InlineData(6, 6, 6, 150, 15, " AND FIND THE GIRL")]
	[InlineData(7, 7, 7, 150, 0, "")]
	[InlineData(8, 8, 8, 150, 0, " AND FIND THE GIRL")]
	[InlineData(9, 7, 7, 120, 0, "")]
	[InlineData(10, 8, 8, 100, 0, " AND FIND THE GIRL")]
	public void Level_start_sets_its_environment_target_time_bullets_and_types_the_briefing(int level, int environment, int target, int time, int bullets, string girl)
	{
		Scene(2, ("SelectLevel", level));
		Assert.Equal(new[] { "game_level" + environment }, Engine.objects.Where(g => g.name.StartsWith("game_level") && g.activeInHierarchy).Select(g => g.name));
		Assert.Equal(target, PlayerPrefs.GetInt("TotalAnimal"));
		Assert.Equal(target.ToString("00"), Text("t_animal"));
		Assert.Equal(time.ToString(), Text("t_time"));
		Assert.Equal(bullets, level_handelling.totBullet);
		// The briefing is typed out: at first only its first letter shows, two frames later two
		// letters, and ok_btn stays hidden until the full line is up within 3 s.
		Assert.Equal("K", Text("instruction_text"));
		Do("wait 0.04");
		Assert.Equal("KI", Text("instruction_text"));
		Assert.False(Shown("ok_btn"));
		Do("wait 3");
		Assert.Equal($"KILL {target} SOLDIERS IN {time} SECONDS{girl}", Text("instruction_text"));
		Assert.True(Shown("ok_btn"));
	}

	[Fact]
	public void Clock_runs_after_ok_and_running_out_shows_failure()
	{
		// The clock is held before ok, so a second of waiting still leaves 120.
		Scene(2, ("SelectLevel", 1));
		Do("wait 1");
		Assert.Equal("120", Text("t_time"));
		Do("click press_ok", "wait 1");
		Assert.False(Shown("InstructionPannel"));
		Assert.Equal("119", Text("t_time"));
		// TotalTime holds the seconds left, which here is 118 or 119 after one second of play.
		Assert.InRange(PlayerPrefs.GetInt("TotalTime"), 118, 119);
		// After 118.9 more seconds the level is still running; 0.2 s later time is up, time is
		// frozen and the failure panel shows.
		Do("wait 118.9");
		Assert.Equal(2, Engine.buildIndex);
		Do("wait 0.2");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("levelFail"));
	}

	/// <summary>
	/// Rows are level, totSoldiers at which the extras appear, and the level number in the names of
	/// the extras shown. Levels 9 and 10 show the sets named for 7 and 8.
	/// </summary>
	[Theory]
	[InlineData(3, 1, 3)]
	[InlineData(4, 2, 4)]
	[InlineData(5, 3, 5)]
	[InlineData(6, 3, 6)]
	[InlineData(7, 3, 7)]
	[InlineData(8, 3, 8)]
	[InlineData(9, 3, 7)]
	[InlineData(10, 3, 8)]
	public void Extra_soldiers_appear_once_at_the_level_threshold(int level, int threshold, int set)
	{
		Scene(2, ("SelectLevel", level));
		level_handelling.totSoldiers = threshold + 1;
		Do("wait 0.02");
		Assert.False(Shown($"level{set}_soldier1"));
		level_handelling.totSoldiers = threshold;
		Do("wait 0.02");
		GameObject extra = GameObject.Find($"level{set}_soldier2");
		Assert.True(Shown($"level{set}_soldier1") && extra != null);
		// Hiding the extras by hand must stick, so they are shown only once and not on every
		// frame.
		extra.SetActive(false);
		Do("wait 0.02");
		Assert.False(extra.activeSelf);
	}

	[Fact]
	public void A_shot_fires_the_gun_and_breaks_the_nearest_target()
	{
		Scene(2, ("SelectLevel", 5), ("Sound", 1));
		Animator gun = GameObject.Find("gun1").GetComponent<Animator>();
		Do("click fire");
		Assert.True(gun.GetBool("is_fire"));
		Assert.True(GameObject.Find("muzzleFlash").GetComponent<ParticleSystem>().isPlaying);
		// Worked: level 5 starts with 12 bullets, so one shot leaves 11; 6 soldiers less the one
		// hit leaves "05". soldier1, at z = 5, is the nearest target, so it breaks and soldier2
		// stays.
		Assert.Equal("11", Text("t_bullet"));
		Assert.Equal(new[] { "sound gun_fire", "sound bottle_break" }, printed.Where(line => line.StartsWith("sound")));
		Assert.Equal("05", Text("t_bottle"));
		Assert.False(Shown("soldier1"));
		Assert.True(Shown("soldier2"));
		// The firing flag is cleared within 0.26 s.
		Do("wait 0.26");
		Assert.False(gun.GetBool("is_fire"));
	}

	[Fact]
	public void Level_5_won_by_shooting_shows_completion_pays_and_unlocks_level_6()
	{
		// Six shots break the six soldiers nearest first, within the 12 bullets. The pay is
		// TotalTime × 10 plus 6 × 100, so 2000 to 2100 means 140 to 150 of the 150 seconds were
		// left.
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

	[Fact]
	public void The_last_bullet_stops_the_clock_for_a_video_offer_and_levels_without_a_count_shoot_freely()
	{
		Scene(2, ("SelectLevel", 6));
		// Setting the count to one makes the next shot the last.
		level_handelling.totBullet = 1;
		Do("click press_ok", "click fire");
		Assert.False(playUI.isTime);
		Assert.Equal("Watch Video To Get More Bullet", Text("reward_Text"));
		Assert.True(Shown("soldier1"));
		Do("click skip", "wait 0.04");
		Assert.True(Shown("levelFail"));
		// Level 1 keeps no bullet count: firing breaks a target but leaves totBullet at 0 and
		// t_bullet empty, and no video offer appears.
		Scene(2, ("SelectLevel", 1), ("Sound", 1));
		Do("click fire");
		Assert.False(Shown("soldier1"));
		Assert.Equal("", Text("t_bullet"));
		Assert.Equal(0, level_handelling.totBullet);
		Assert.Contains("sound gun_fire", printed);
		Assert.False(Shown("video_pannel"));
		// The second shot breaks the second of level 1's two targets, which completes it.
		Do("click fire", "wait 2.02");
		Assert.True(Shown("levelComplete"));
	}

	[Fact]
	public void Reaching_the_goal_completes_only_once_every_target_is_dead()
	{
		Scene(2, ("SelectLevel", 1));
		Do("enter", "wait 3.02");
		Assert.Equal(2, Engine.buildIndex);
		level_handelling.totSoldiers = 0;
		// A collider that is not the player's reaching the goal does not complete the level, even
		// with no soldiers left.
		GameObject.Find("goal").SendMessage("OnTriggerEnter", GameObject.Find("soldier1").GetComponent<Collider>());
		Do("wait 3.02");
		Assert.Equal(2, Engine.buildIndex);
		Do("enter", "wait 3.02");
		Assert.True(Shown("levelComplete"));
	}

	[Fact]
	public void Pause_shows_a_video_and_freezes_and_the_level_buttons_load_their_scenes()
	{
		Scene(2, ("SelectLevel", 1));
		Advertisement.isInitialized = true;
		Do("click pause");
		Assert.Contains("ad: Unity video", printed);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("pauseUI"));
		Do("click resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("pauseUI"));
		// Each button loads its scene with fresh objects, which the NotSame check on playUI
		// proves.
		foreach (var (button, scene) in new[] { ("menu", 1), ("restart", 2), ("complete", 3) })
		{
			Scene(2, ("SelectLevel", 1));
			GameObject before = GameObject.Find("playUI");
			Do("click " + button, "wait 0.04");
			Assert.Equal(scene, Engine.buildIndex);
			Assert.NotSame(before, GameObject.Find("playUI"));
		}
		Scene(2, ("SelectLevel", 1));
		// With is_comp_level set, the flag is cleared by about 3 s and the result scene follows a
		// frame or two later.
		playUI.is_comp_level = true;
		Do("wait 2.98");
		Assert.False(playUI.is_comp_level);
		Assert.Equal(2, Engine.buildIndex);
		Do("wait 0.04");
		Assert.Equal(3, Engine.buildIndex);
	}

	[Fact]
	public void Completed_result_pays_time_and_soldiers_and_unlocks_the_next_level()
	{
		// Worked: Time 45 × 10 = 450, Soldiers 6 × 100 = 600, total 1050, coins 100 + 1050 = 1150,
		// and the highest level goes from 4 to the played 5.
		Scene(3, ("SelectLevel", 5), ("HighestLevelA1", 4), ("TotalTime", 45), ("TotalAnimal", 6), ("TotalCoins", 100));
		level_handelling.is_complete = true;
		Advertisement.isInitialized = true;
		Again();
		Assert.True(Shown("levelComplete") && !Shown("levelFail"));
		Assert.Equal("Time     : 450", Text("t_time"));
		Assert.Equal("Soldiers : 600", Text("t_animals"));
		Assert.Equal("Total    : 1050", Text("t_total"));
		Assert.Equal("1150", Text("Coin_text"));
		Assert.Equal(1150, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(5, PlayerPrefs.GetInt("HighestLevelA1"));
		// Sound is unset and reads 0, so the music is silenced.
		Assert.Equal(0, Volume("Bg"));
		Assert.Contains("ad: Unity video", printed);
	}

	[Fact]
	public void Completing_an_earlier_level_never_lowers_the_highest_level()
	{
		Scene(3, ("SelectLevel", 2), ("HighestLevelA1", 5));
		level_handelling.is_complete = true;
		Again();
		Assert.Equal(5, PlayerPrefs.GetInt("HighestLevelA1"));
	}

	[Fact]
	public void Failed_result_keeps_the_coins_and_next_returns_to_the_level_list_at_once()
	{
		// StartCoin is set, so the menu keeps 700 rather than granting its first-launch 1000. With
		// Sound 1 the music plays.
		Scene(3, ("StartCoin", 1), ("TotalCoins", 700), ("Sound", 1));
		Assert.True(Shown("levelFail") && !Shown("levelComplete"));
		Assert.Equal("700", Text("Coin_text"));
		Assert.Equal(1, Volume("Bg"));
		Do("click next", "wait 0.04");
		Assert.Equal(1, Engine.buildIndex);
		Assert.True(Shown("levelSelection") && Shown("coin_bar") && !Shown("loading"));
		Assert.Equal("700", Text("Coin_text"));
		Assert.False(mainUI.isNotShowAdd);
		foreach (var (button, scene) in new[] { ("restart", 2), ("menu", 1) })
		{
			Scene(3, ("SelectLevel", 1));
			Do("click " + button, "wait 0.04");
			Assert.Equal(scene, Engine.buildIndex);
		}
	}
}
