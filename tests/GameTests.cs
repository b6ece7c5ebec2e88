/*
 * xUnit tests that drive the game through Program.Start and Program.Do and then check live scene
 * objects, saved PlayerPrefs and the text written to standard output. Engine, PlayerPrefs, FB and
 * the console are static and shared by all tests. So parallel runs are turned off, and each
 * constructor redirects output into its own writer, wipes the prefs and clears the quit flag.
 * Objects left by an earlier test are dropped when the first frame of Program.Start swaps in
 * LoadScene.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test launches the game through the host's scenes from cleared PlayerPrefs, runs its
// commands, then reads the scene, PlayerPrefs and the log.
public class GameTests
{
	/// <summary>
	/// Debug.Log writes to Console, so this writer catches the game's records as well as the host's
	/// prints.
	/// </summary>
	StringWriter log = new StringWriter();

	public GameTests()
	{
		Console.SetOut(log);
		// Deleting the prefs file makes each test a first launch.
		PlayerPrefs.DeleteAll();
		Engine.Quit = false;
	}

	// The first launch goes to PlayScene; the second opens HomeScene.
	static void Home()
	{
		Program.Start();
		Program.Start();
	}

	static GameObject Obj(string name) => Engine.Objects.Find(o => o.name == name);

	static string Label(string name) => Obj(name).GetComponent<Text>().text;

	[Fact]
	public void Launch_NewPlayerPlaysLevelOneThenLaterLaunchOpensHome()
	{
		Program.Start();
		Assert.Equal("PlayScene", Engine.Scene);
		Assert.Equal(1, PLayerInfo.MapPlayer.Level);
		// The default of 1 makes this pass only if the launch itself saved 0.
		Assert.Equal(0, PlayerPrefs.GetInt(DataStrings.KEY_FIRST_TIME, 1));
		Assert.Contains("record app_event event=ACTIVE", log.ToString());
		Assert.Contains("record page_show page=loading source=source_click_icon value=enable", log.ToString());
		Assert.StartsWith("art,ate,", PlayerPrefs.GetString(DataStrings.KEY_BONUS_WORDS));
		Assert.Equal(1, PlayerPrefs.GetInt(DataStrings.KEY_BONUS_LEVEL, 0));
		// These are set before the second launch to check that a later launch keeps them.
		PlayerPrefs.SetInt(DataStrings.KEY_BONUS_LEVEL, 4);
		PlayerPrefs.SetString(DataStrings.KEY_FOUND_BONUS_LIST, "1,2");
		Program.Start();
		Assert.Equal("HomeScene", Engine.Scene);
		// The trailing space stops page=home_quit_dialog and other longer page names from
		// matching.
		Assert.Contains("record page_show page=home ", log.ToString());
		Assert.Equal(4, PlayerPrefs.GetInt(DataStrings.KEY_BONUS_LEVEL, 0));
		Assert.Equal("1,2", PlayerPrefs.GetString(DataStrings.KEY_FOUND_BONUS_LIST));
	}

	[Fact]
	public void Home_ReportsLoadingOncePlaysMenuMusicAndPulsesPlay()
	{
		Home();
		SceneManager.LoadSceneAsync("HomeScene", LoadSceneMode.Single);
		Program.Do("wait 0.5");
		// Exactly one loading record with a digit value must appear across two launches and the
		// reload.
		Assert.Single(Regex.Matches(log.ToString(), @"page=loading source=source_click_icon value=\d"));
		Assert.Contains("MusicController plays menu_music", log.ToString());
		Assert.True(Obj("PlayButton").transform.localScale.x > 1.05f);
	}

	[Fact]
	public void DailyBonus_OpensAfterASecondAndClaimPaysTwentyADay()
	{
		Home();
		// With 3 days counted, Claim adds 20 × 3 = 60 to the default 200, giving 260.
		PlayerPrefs.SetInt(DataStrings.KEY_DAILY_BONUS_DAY_COUNT, 3);
		Assert.False(Obj("DailyBonusUI").activeSelf);
		// One second is eight frames: seven from the wait plus the command's own.
		Program.Do("wait 1");
		Assert.True(Obj("DailyBonusUI").activeSelf);
		Program.Do("click Home.Claim");
		Assert.Equal("260", Label("CoinNum"));
		Assert.False(Obj("DailyBonusUI").activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt(DataStrings.KEY_DAILY_BONUS_DAY_COUNT, 0));
		Assert.Contains("record app_event event=DAILY_CHECKIN", log.ToString());
		Program.Start();
		Program.Do("wait 1");
		Assert.False(Obj("DailyBonusUI").activeSelf);
	}

	[Fact]
	public void DailyBonus_PaysOneHundredFortyAfterDaySeven()
	{
		Home();
		// Nine is past seven, so the pay stays at 7 × 20 = 140 and the label shows 340.
		PlayerPrefs.SetInt(DataStrings.KEY_DAILY_BONUS_DAY_COUNT, 9);
		Program.Do("click Home.Claim");
		Assert.Equal("340", Label("CoinNum"));
	}

	[Fact]
	public void CoinCount_ShowsTwoHundredFromTheFirstFrameThenTheSavedCoins()
	{
		Program.Start();
		Assert.Equal("200", Label("CoinNum"));
		PlayerPrefs.SetInt(DataStrings.KEY_COINS_COUNT, 350);
		Program.Do("wait 0.125");
		Assert.Equal("350", Label("CoinNum"));
	}

	[Fact]
	public void Settings_PopsUpAndCloses()
	{
		Home();
		Program.Do("click Home.OpenSettings");
		// One frame into the pop-up from a tenth, x is still under 1; Lerp clamps once t passes
		// the 0.3-second tween, so x is then exactly 1.
		Assert.True(Obj("SettingsUI").transform.localScale.x < 1);
		Program.Do("wait 0.5");
		Assert.Equal(1, Obj("SettingsUI").transform.localScale.x);
		Assert.Contains("SoundController plays click once", log.ToString());
		Program.Do("click Home.CloseSettings");
		Assert.False(Obj("SettingsUI").activeSelf);
	}

	[Fact]
	public void Quit_EscapeShakesTheDialogNoClosesItYesQuitsWithTheExitAd()
	{
		Home();
		Program.Do("key Escape");
		Program.Do("wait 0.125");
		Assert.True(Obj("QuitUI").activeSelf);
		// A nonzero x shows that the dialog's shake is under way.
		Assert.NotEqual(0, Obj("QuitUI").transform.localPosition.x);
		Assert.Contains("record page_show page=home_quit_dialog", log.ToString());
		Program.Do("click Home.QuitNo");
		Assert.False(Obj("QuitUI").activeSelf);
		Program.Do("pause");
		// Pausing with the dialog closed shows the exit ad but does not quit.
		Assert.Contains("BBaseAds shows the exit full-screen ad", log.ToString());
		Assert.False(Engine.Quit);
		Program.Do("click Home.QuitYes");
		Assert.True(Engine.Quit);
		Assert.Contains("page=home_quit_dialog area=home_quit_dialog button=yes", log.ToString());
	}

	[Theory]
	[InlineData("HomeShareToFacebook", "posted", "page=home area=setting_menu", "SUCCESS", 300)]
	[InlineData("HomeShareToFacebook", "cancelled", "page=home area=setting_menu", "CANCELLED", 200)]
	[InlineData("HomeShareToFacebook", "error", "page=home area=setting_menu", "FAILED", 200)]
	[InlineData("HomeShareToFacebook", "empty", "", "", 200)]
	[InlineData("PlayShareToFacebook", "posted", "page=play area=setting_menu", "SUCCESS", 300)]
	[InlineData("RewardShareToFacebook", "posted", "page=play_reward_fb_share_dialog", "SUCCESS", 300)]
	[InlineData("RewardShareToFacebook", "empty", "page=play_reward_fb_share_dialog", "SUCCESS", 300)]
	[InlineData("LevelPassShareToFacebook", "posted", "page=play_level_clear_dialog", "SUCCESS", 200)]
	public void Facebook_ShareRecordsItsAnswerAndPaysWhereItsCallbackDoes(string share, string answer, string page, string outcome, int coins)
	{
		Program.Start();
		// The alert is opened so the test can see whether a paying callback closes it; it must
		// stay open exactly when coins stay at 200.
		Program.Do("open WatchVideoAlert");
		Program.Do("fb " + answer);
		Program.Do("click FacebookBase." + share);
		Assert.Equal(coins, PlayerPrefs.GetInt(DataStrings.KEY_COINS_COUNT, 0));
		Assert.Equal(coins == 200, Obj("WatchVideoAlert").activeSelf);
		// An empty outcome expects neither the app event nor the click record.
		Assert.Equal(outcome != "", log.ToString().Contains("record app_event event=FB_SHARE_" + outcome));
		Assert.Equal(outcome != "", log.ToString().Contains("record click " + page));
	}

	[Fact]
	public void Facebook_InvitePrintsAPostedAnswerOnly()
	{
		Program.Start();
		Program.Do("fb cancelled");
		Program.Do("click FacebookBase.InviteFriends");
		Assert.DoesNotContain("successfully!", log.ToString());
		Program.Do("fb posted");
		Program.Do("click FacebookBase.InviteFriends");
		// Carriage returns are dropped so the check holds with either line ending.
		Assert.Contains("link\nhttps://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID", log.ToString().Replace("\r", ""));
		Assert.Contains("successfully!", log.ToString());
	}

	[Fact]
	public void Toast_ShowsTheTextThenIsGoneTwoSecondsLater()
	{
		Program.Start();
		Program.Do("click Toast.ShowText Hello there");
		Assert.True(Obj("Toast").activeSelf);
		Assert.Equal("Hello there", Label("Toast"));
		// Two seconds is sixteen frames, after which the toast object is gone from Engine.Objects.
		Program.Do("wait 2");
		Assert.Null(Obj("Toast"));
	}
}
