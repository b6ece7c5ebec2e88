/*
 * Runs the home screen: on wake it records how long loading took and seeds default bonus-word
 * values in PlayerPrefs, and on start it plays menu music, starts a looping pulse on the play
 * button and, one second later, checks whether today's daily bonus is still unclaimed. Reward and
 * Claim share a PlayerPrefs key named after the date: a missing key or 1 means unclaimed, and
 * Claim writes 0. Escape opens the quit dialog, whose buttons either quit after an exit ad or
 * close it.
 */
using Holoville.HOTween;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Home : MoBase
{
    public GameObject QuitUI;
    public GameObject QuitYesButton;
    public GameObject QuitNoButton;
    public Image SettingsUI;
    public Image PlayButton;
    public GameObject DailyBonusUI;
	public GameObject ClaimButton;
	public Text CoinNum;

    private int m_Level;
    private int m_Time;
     

    private void Awake()
    {

        // LoadWaiting stamps this key with Time.time; the difference in whole seconds is the
        // loading time, and resetting it to -1 makes later visits to Home skip the report.
        int startTime = PlayerPrefs.GetInt("loading_start_time", -1);
        if (startTime != -1)
        {
            StartCoroutine(URecordCommon.URecordPageShow(URecordPage.loading, "source_click_icon", ((int)Time.time - startTime).ToString()));
            PlayerPrefs.SetInt("loading_start_time", -1);
        }

        // Each default is written only when its key is absent, so values already saved are kept.
        if (!PlayerPrefs.HasKey(DataStrings.KEY_BONUS_WORDS))
        {
            PlayerPrefs.SetString(DataStrings.KEY_BONUS_WORDS, Ulti.LoadBonusWordList());
        }
        if (!PlayerPrefs.HasKey(DataStrings.KEY_BONUS_COUNT))
        {
            PlayerPrefs.SetInt(DataStrings.KEY_BONUS_COUNT, 0);
        }
        if (!PlayerPrefs.HasKey(DataStrings.KEY_BONUS_LEVEL))
        {
            PlayerPrefs.SetInt(DataStrings.KEY_BONUS_LEVEL, 1);
        }
        if (!PlayerPrefs.HasKey(DataStrings.KEY_FOUND_BONUS_LIST))
        {
            PlayerPrefs.SetString(DataStrings.KEY_FOUND_BONUS_LIST, "1");
        }
        if (!PlayerPrefs.HasKey(DataStrings.KEY_GET_NEW_COMING_GIFT))
        {
            PlayerPrefs.SetInt(DataStrings.KEY_GET_NEW_COMING_GIFT, 0);
        }
    }

    void Start()
    {
        StartCoroutine(URecordCommon.URecordPageShow(URecordPage.home, "source_click_icon", "enable"));
        MusicController.Music.GetComponent<AudioSource>().Play();
        m_Time = (int)Time.time;
        m_Level = PlayerPrefs.GetInt(DataStrings.KEY_CURRENT_REACHED_LEVEL, 1);
        MusicController.Music.BG_menu();
        LoopShake(PlayButton.gameObject, 2);
		// Runs one second after Start to open the daily bonus dialog if it is due.
		Invoke("Reward", 1);
    }

    void dailyBonusUIShow()
    {
		string date = System.DateTime.Now.ToString("yy-MM-dd");
        int reward = PlayerPrefs.GetInt(date, 1);
        if (reward == 1)
        {
            DailyBonusUI.SetActive(true);
        }
    }

    public void Claim()
    {
        StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.DAILY_CHECKIN));
        StartCoroutine(URecordCommon.URecordClick(URecordPage.home_daily_reward_dialog, URecordPage.home_daily_reward_dialog, "claim", "source_click_icon", "enable"));
        string date = System.DateTime.Now.ToString("yy-MM-dd");
        // The day count starts at 1 and goes up by one on each claim.
        var day = PlayerPrefs.GetInt(DataStrings.KEY_DAILY_BONUS_DAY_COUNT, 1);
        int bonus = 0;
        // Day 3 gives 20 * 3 = 60 coins, and day 7 gives 140. From day 8 on the bonus stays at
        // 140.
        if ( day <= 7)
        {
            bonus = 20 * day;
        }
        else
        {
            bonus = 140;
        }
        // Marks today's date key as claimed, so Reward does not show the dialog again today.
        PlayerPrefs.SetInt(date, 0);
        SoundController.Sound.GetCoins();
        // A player with no saved coin count starts from 200, so a first claim of 20 leaves 220.
        int playerCoin = PlayerPrefs.GetInt(DataStrings.KEY_COINS_COUNT, 200);
        playerCoin = playerCoin + bonus;
        PlayerPrefs.SetInt(DataStrings.KEY_COINS_COUNT, playerCoin);
        PlayerPrefs.SetInt(DataStrings.KEY_DAILY_BONUS_DAY_COUNT, day + 1);
        CoinNum.text = playerCoin.ToString();
        DailyBonusUI.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The activeSelf check keeps repeated Escape presses from replaying the shake while the
        // dialog is already open.
        if (Input.GetKeyDown(KeyCode.Escape) && !QuitUI.activeSelf)
        {
            QuitUI.SetActive(true);
            EffectController.controller.Shake(QuitUI);           
        }
    }

    /// <summary>
    /// Pulses the object to 1.2 times the scale it has when called, twice, then holds it still for
    /// delay seconds. With delay 2, each loop lasts 5 * 0.2 + 2 = 3 seconds, and it runs 1000
    /// loops.
    /// </summary>
    void LoopShake(GameObject gameObject, float delay)
    {
        HOTween.Complete(gameObject.transform.GetInstanceID());

        // All target scales are taken from localScale at this moment, so every pulse is relative
        // to the scale at the time of the call.
        Sequence mySequence = new Sequence(
            new SequenceParms().Loops(1000, LoopType.Restart)
            .IntId(gameObject.GetInstanceID()));
        mySequence.Append(HOTween.To(gameObject.transform, 0.2f, new TweenParms()
            .Prop("localScale", gameObject.transform.localScale)));
        mySequence.Append(HOTween.To(gameObject.transform, 0.2f, new TweenParms()
            .Prop("localScale", gameObject.transform.localScale * 1.2f)));
        mySequence.Append(HOTween.To(gameObject.transform, 0.2f, new TweenParms()
            .Prop("localScale", gameObject.transform.localScale)));
        mySequence.Append(HOTween.To(gameObject.transform, 0.2f, new TweenParms()
           .Prop("localScale", gameObject.transform.localScale * 1.2f)));
        mySequence.Append(HOTween.To(gameObject.transform, 0.2f, new TweenParms()
           .Prop("localScale", gameObject.transform.localScale)));
        mySequence.Append(HOTween.To(gameObject.transform, delay, new TweenParms()
            .Prop("localScale", gameObject.transform.localScale)));
        mySequence.Play();
    }

    public void OpenSettings()
    {
        SoundController.Sound.Click();
        SettingsUI.gameObject.SetActive(true);
        EffectController.controller.PlayPopUpEffect(SettingsUI.gameObject);
    }
    public void CloseSettings()
    {
        SoundController.Sound.Click();
        SettingsUI.gameObject.SetActive(false);
    }

    public void QuitYes()
    {
        BBaseAds.ShowExitFullAds();
        StartCoroutine(URecordCommon.URecordClick(URecordPage.home_quit_dialog, URecordPage.home_quit_dialog, "yes", "source_click_icon", "enable"));
        Application.Quit();
    }
    IEnumerator ShowExitAds()
    {
        yield return new WaitForSeconds(0f);
        BBaseAds.ShowExitFullAds();
    }
    public void QuitNo()
    {
        StartCoroutine(URecordCommon.URecordClick(URecordPage.home_quit_dialog, URecordPage.home_quit_dialog, "no", "source_click_icon", "enable"));
        QuitUI.SetActive(false);
    }

	/// <summary>
	/// Shows the bonus dialog unless today's "yy-MM-dd" key has been set to 0 by Claim.
	/// </summary>
	void Reward(){
		DateTime localDate = System.DateTime.Today;
		var reward = PlayerPrefs.GetInt(localDate.ToString("yy-MM-dd"), 1);
		if (reward == 1) {
			DailyBonusUI.SetActive (true);
		}
	}

    /// <summary>
    /// Unity calls this when the pause state of the application changes.
    /// </summary>
    void OnApplicationPause()
    {
        BBaseAds.ShowExitFullAds();
    }
}
