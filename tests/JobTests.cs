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
public class JobTests
{
	StringWriter log = new StringWriter();

	public JobTests()
	{
		Console.SetOut(log);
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
		Assert.Equal(0, PlayerPrefs.GetInt(DataStrings.KEY_FRISTTIME, 1));
		Assert.Contains("record app_event event=ACTIVE", log.ToString());
		Assert.Contains("record page_show page=loading source=source_click_icon value=enable", log.ToString());
		Assert.StartsWith("art,ate,", PlayerPrefs.GetString(DataStrings.KEY_BONUS_WORDS));
		Assert.Equal(1, PlayerPrefs.GetInt(DataStrings.KEY_BONUS_LEVEL, 0));
		PlayerPrefs.SetInt(DataStrings.KEY_BONUS_LEVEL, 4);
		PlayerPrefs.SetString(DataStrings.KEY_FOUND_BONUS_LIST, "1,2");
		Program.Start();
		Assert.Equal("HomeScene", Engine.Scene);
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
		Assert.Single(Regex.Matches(log.ToString(), @"page=loading source=source_click_icon value=\d"));
		Assert.Contains("MusicController plays menu_music", log.ToString());
		Assert.True(Obj("PlayButton").transform.localScale.x > 1.05f);
	}
}
