using System.Linq;
using admob;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	/// <summary>
	/// GameObject.Find needs the object to be active, while the Canvas enabled flag is a separate
	/// switch that this reads.
	/// </summary>
	static bool Enabled(string canvas) => GameObject.Find(canvas).GetComponent<Canvas>().enabled;

	[Fact]
	public void Splash_gives_way_to_the_menu_after_one_second()
	{
		// The splash holds for one second: still there at 0.96 s, gone at 0.98 s.
		Scene(0);
		Do("wait 0.96");
		Assert.Equal(0, Engine.buildIndex);
		Do("wait 0.02");
		Assert.Equal(1, Engine.buildIndex);
	}

	[Fact]
	public void Menu_start_sets_up_ads_grants_first_coins_and_shows_the_menu_after_loading()
	{
		Scene(1);
		Assert.True(Advertisement.IsReady());
		Assert.Contains("ad: AdMob banner ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID", printed);
		Assert.True(Admob.Instance().isInterstitialReady());
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
		// The loading panel covers the menu for six seconds, after which the main menu and the
		// coin count show.
		Do("wait 5.96");
		Assert.True(Shown("loading"));
		Assert.False(Shown("mainMenu") || Shown("coin_bar"));
		Do("wait 0.02");
		Assert.False(Shown("loading"));
		Assert.True(Shown("mainMenu"));
		Assert.Equal("1000", Text("Coin_text"));
	}

	[Fact]
	public void First_launch_coins_are_granted_once()
	{
		Scene(1);
		PlayerPrefs.SetInt("TotalCoins", 300);
		// A second pass keeps 300, so the 1000 coins are not granted again.
		Again();
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void Sound_toggles_both_ways_and_clicks_sound_only_when_on()
	{
		Scene(1);
		// The first press sounds the click and then turns sound off; with sound off the second
		// press is silent and turns it back on.
		Do("click sound_on");
		Assert.Contains("sound click", printed);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.True(Shown("soundOff") && !Shown("soundOn"));
		Assert.Equal(0, Volume("bg_music"));
		printed.Clear();
		Do("click sound_on");
		Assert.DoesNotContain("sound click", printed);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(Shown("soundOn") && !Shown("soundOff"));
		Assert.Equal(1, Volume("bg_music"));
	}

	[Fact]
	public void Sound_is_forced_on_at_the_first_menu_load_and_restored_later()
	{
		// A saved 0 is overridden to 1 on the first menu load, but a later load keeps the choice.
		Scene(1, ("Sound", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, Volume("bg_music"));
		Do("click sound_on");
		Again();
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.True(Shown("soundOff") && !Shown("soundOn"));
		Assert.Equal(0, Volume("bg_music"));
		Do("click sound_on");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void Menu_moves_between_panels_and_quits()
	{
		Scene(1);
		Do("wait 6", "click Play");
		Assert.True(Shown("levelSelection") && !Shown("mainMenu"));
		Do("click backFromLevlSel");
		Assert.True(Shown("mainMenu") && !Shown("levelSelection"));
		Do("click quit");
		Assert.True(Shown("quitPannel"));
		Do("click no");
		Assert.False(Shown("quitPannel"));
		Do("click yes");
		Assert.True(Engine.quit);
		Assert.Contains("Quit", printed);
	}

	[Fact]
	public void Store_links_open_their_addresses()
	{
		Scene(1);
		Do("click rate_us", "click more_games");
		// The three menu links are followed by the two level ones, in the order clicked.
		string[] menu = printed.Where(line => line.StartsWith("OpenURL")).ToArray();
		Scene(2, ("SelectLevel", 1));
		Do("click rateUs", "click moreGames", "click tuk_tuk_Add");
		Assert.Equal(new[] {
			"OpenURL https://play.google.com/store/apps/details?id=com.example.action.commando.fps",
			"OpenURL https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en",
			"OpenURL https://play.google.com/store/apps/details?id=com.example.bridge.builder",
			"OpenURL https://play.google.com/store/apps/developer?id=Example+Developer",
			"OpenURL https://play.google.com/store/apps/details?id=com.example.autorickshaw.driving" },
			menu.Concat(printed.Where(line => line.StartsWith("OpenURL"))));
	}

	[Fact]
	public void Share_opens_a_text_intent_through_a_chooser()
	{
		Scene(1);
		Do("click share");
		string opened = printed.Single(line => line.StartsWith("startActivity"));
		Assert.Contains("setAction(android.content.Intent.ACTION_SEND) setType(text/plain)", opened);
		Assert.Contains("putExtra(android.content.Intent.EXTRA_TEXT, Download and The most thrilling 3D game", opened);
		Assert.EndsWith(", Share Via)", opened);
	}

	[Fact]
	public void Shop_switches_canvases_and_vehicle_choice_reloads_the_menu()
	{
		Scene(1);
		// The shop swaps which canvas is enabled; the back buttons swap it back or go to level
		// selection.
		Do("click shop");
		Assert.False(Enabled("Canvas"));
		Assert.True(Enabled("VehicleSelection"));
		Do("click backFromShop");
		Assert.True(Enabled("Canvas"));
		Assert.False(Enabled("VehicleSelection"));
		Do("click shop", "click backFromVehicleSel");
		Assert.True(Shown("levelSelection"));
		Assert.False(Enabled("VehicleSelection"));
		GameObject canvas = GameObject.Find("Canvas");
		// The choice shows loading and keeps the same Canvas for about five seconds, then reloads
		// the menu as new objects.
		Do("click VehicleSelSelect", "wait 4.98");
		Assert.True(Shown("loading"));
		Assert.Same(canvas, GameObject.Find("Canvas"));
		Do("wait 0.04");
		Assert.Equal(1, Engine.buildIndex);
		Assert.NotSame(canvas, GameObject.Find("Canvas"));
	}

	[Fact]
	public void Gun_choice_reaches_the_level()
	{
		Scene(1);
		// Choice 1 selects the second gun, which the level then shows instead of gun1.
		Do("click select_animal 1");
		Assert.True(Shown("levelSelection"));
		Do("click level1", "wait 5.02");
		Assert.Equal(2, Engine.buildIndex);
		Assert.True(Shown("gun2"));
		Assert.False(Shown("gun1"));
	}

	[Fact]
	public void Playing_a_level_sounds_shows_loading_and_a_video_then_loads_it()
	{
		Scene(1);
		Do("wait 6", "click Play");
		printed.Clear();
		Do("click level1");
		// The click sound prints before the video.
		Assert.Equal(new[] { "sound click", "ad: Unity video" }, printed);
		Assert.True(Shown("loading") && !Shown("levelSelection"));
		Do("wait 4.98");
		Assert.Equal(1, Engine.buildIndex);
		Do("wait 0.02");
		Assert.Equal(2, Engine.buildIndex);
	}

	[Fact]
	public void Level_buttons_and_plays_are_gated_by_the_highest_level()
	{
		Scene(1);
		Do("click Play");
		// Worked: with HighestLevelA1 at 3, buttons 2 to 4 are interactable (n ≤ highest + 1);
		// with none saved, none of 2 to 10 are.
		Assert.All(Enumerable.Range(2, 9), n => Assert.False(GameObject.Find("level" + n).GetComponent<Button>().interactable));
		Scene(1, ("HighestLevelA1", 3));
		Do("click Play");
		Assert.All(Enumerable.Range(2, 9), n => Assert.Equal(n <= 4, GameObject.Find("level" + n).GetComponent<Button>().interactable));
		// The gated level5 records SelectLevel 5 but does not load it. There is no level11 method,
		// so that click only prints no button.
		Do("click level5", "click level11", "wait 5.02");
		Assert.Equal(1, Engine.buildIndex);
		Assert.Equal(5, PlayerPrefs.GetInt("SelectLevel"));
		Do("click level4", "wait 5.02");
		Assert.Equal(2, Engine.buildIndex);
	}

	[Fact]
	public void Ads_fall_back_to_the_AdMob_interstitial_when_no_Unity_video_is_ready()
	{
		Scene(1);
		// With no Unity video ready, each of the three ad points (playing level 1, pause and
		// complete) shows the AdMob interstitial instead.
		Advertisement.isInitialized = false;
		Do("click level1", "wait 5.04", "click pause", "click complete", "wait 0.04");
		Assert.Equal(3, Engine.buildIndex);
		Assert.Equal(3, printed.Count(line => line == "ad: AdMob interstitial ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID"));
		Assert.DoesNotContain("ad: Unity video", printed);
	}

	[Fact]
	public void Rewarded_video_pays_500_coins_only_when_finished()
	{
		Scene(1, ("StartCoin", 1), ("TotalCoins", 1200));
		// A finished video adds 500: 1200 + 500 = 1700.
		Do("wait 6", "click ShowAd");
		Assert.Equal("1700", Text("Coin_text"));
		Assert.Equal(1700, PlayerPrefs.GetInt("TotalCoins"));
		// Show then reports Failed, so no coins are paid and the rewarded panel shows until about
		// 2.5 s have passed.
		Advertisement.isInitialized = false;
		Do("click ShowAd");
		Assert.True(Shown("rewarded"));
		Assert.Equal(1700, PlayerPrefs.GetInt("TotalCoins"));
		Do("wait 2.5");
		Assert.False(Shown("rewarded"));
	}

	[Fact]
	public void Loading_images_cycle_half_a_second_apart()
	{
		Scene(1);
		// The images come on one by one, half a second apart, then reset to the first.
		string images() => string.Concat(new[] { "img1", "img2", "img3" }.Select(name => Shown(name) ? "1" : "0"));
		Assert.Equal("100", images());
		Do("wait 0.48");
		Assert.Equal("110", images());
		Do("wait 0.5");
		Assert.Equal("111", images());
		Do("wait 0.5");
		Assert.Equal("100", images());
	}
}
