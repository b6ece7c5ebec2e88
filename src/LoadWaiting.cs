/*
 * Starts each session: it records an active event, stamps the loading and session start times,
 * zeroes the session level count and seeds the same bonus defaults as Home. On the very first
 * launch it then loads PlayScene with mode 1 and player 1 and clears the first-time flag. On any
 * later launch it loads HomeScene instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadWaiting : MoBase
{
    public void Awake()
    {
        StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.ACTIVE));
        // Home reads this stamp to report how long loading took.
        PlayerPrefs.SetInt("loading_start_time", (int)Time.time);
        PlayerPrefs.SetInt("session_start_time", (int)Time.time);
        PlayerPrefs.SetInt(DataStrings.SESSION_LEVEL_COUNT, 0);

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

    IEnumerator Start()
    {
        StartCoroutine(URecordCommon.URecordPageShow(URecordPage.loading, "source_click_icon", "enable"));

        int firstOpen = PlayerPrefs.GetInt(DataStrings.KEY_FIRST_TIME, 1);
        // A missing key counts as a first launch.
        if (firstOpen == 1)
        {
            PlayerUtils PU = new PlayerUtils();
            Time.timeScale = 1.0f;
            PLayerInfo.MODE = 1;
            PLayerInfo.MapPlayer = PU.GetPlayer(1);
            SceneManager.LoadSceneAsync("PlayScene", LoadSceneMode.Single);
            // The flag is cleared once the play scene load has started, so later launches go to
            // HomeScene.
            PlayerPrefs.SetInt(DataStrings.KEY_FIRST_TIME, 0);
            yield return 0;
        }
        else
        {
            SceneManager.LoadSceneAsync("HomeScene", LoadSceneMode.Single);
            yield return 0;
        }

    }

}
