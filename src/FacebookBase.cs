/*
 * Wraps the Facebook Unity SDK. Awake initializes the SDK, or activates the app if it is already
 * initialized, and the public share and invite methods open SDK dialogs whose results arrive in
 * matching private callbacks. Each share callback checks its result in a fixed order: cancelled,
 * then a post id, then an error. For each outcome it starts two URecordCommon coroutines tagged
 * with its page and outcome. The home, play and reward callbacks also add 100 coins through the
 * shared PuzzleManager.puzzleManager instance, play the fly-coins animation and close its
 * watch-video alert if it is showing, while the level-pass callback grants nothing.
 */
using UnityEngine;

using Facebook.Unity;

public class FacebookBase : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Init runs only while the SDK is uninitialized, so a later instance of this component
		// goes straight to ActivateApp, which InitCallback also calls once init succeeds.
		if (!FB.IsInitialized) {
			FB.Init (InitCallback, OnHideUnity);
		} else {
			FB.ActivateApp ();
		}
	}


	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
	
	}



	void InitCallback ()
	{
		if (FB.IsInitialized) {
			FB.ActivateApp ();
		} else {
			Debug.Log ("Failed to Initialize the Facebook SDK");
		}
	}

	/// <summary>
	/// Passed to FB.Init as the hide-Unity callback, this pauses time-scaled updates by setting
	/// Time.timeScale to 0 while the game is hidden and sets it back to 1 when shown, so any
	/// earlier custom time scale is not kept.
	/// </summary>
	void OnHideUnity (bool isGameShown)
	{
		if (!isGameShown) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}



	/// <summary>
	/// Logs each permission of the current access token when the SDK reports a logged-in user, or a
	/// cancel message otherwise.
	/// </summary>
	void AuthCallback (ILoginResult result) {
		if (FB.IsLoggedIn) {
			AccessToken aToken = AccessToken.CurrentAccessToken;
			foreach (string perm in aToken.Permissions) {
				Debug.Log (perm);
			}

		} else {
			Debug.Log ("User cancelled login");
		}
	}


	/// <summary>
	/// The four share methods send the same link, title, description and image and differ only in
	/// the callback, so each entry point gets its own reward and tracking behaviour.
	/// </summary>
	public void HomeShareToFacebook () {
		FB.ShareLink(new System.Uri("http://share.example/game/index.html"), "Beat your brain and challenge your vocab!", "Cool, Brain burning, Enjoy the fun of crossword Today. Play and Download now!", new System.Uri("http://share.example/game/banner.png"), HomeShareCallback);
	}


	public void PlayShareToFacebook () {
		FB.ShareLink(new System.Uri("http://share.example/game/index.html"), "Beat your brain and challenge your vocab!", "Cool, Brain burning, Enjoy the fun of crossword Today. Play and Download now!", new System.Uri("http://share.example/game/banner.png"), PlayShareCallback);
	}


	public void RewardShareToFacebook () {
		FB.ShareLink(new System.Uri("http://share.example/game/index.html"), "Beat your brain and challenge your vocab!", "Cool, Brain burning, Enjoy the fun of crossword Today. Play and Download now!", new System.Uri("http://share.example/game/banner.png"), RewardShareCallback);
	}

	/// <summary>
	/// Opens the mobile app invite dialog with a store link and the same banner image used for
	/// shares, and the result goes to InviteCallback.
	/// </summary>
	public void InviteFriends()
	{
		FB.Mobile.AppInvite(new System.Uri("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID&referrer=utm_source%3Dfb%26utm_medium%3Dinvitefriends"), new System.Uri("http://share.example/game/banner.png"), InviteCallback);

	}
		
	/// <summary>
	/// Returns silently on a null result, an error or a cancel, checked in that order, so
	/// result.Error is never read on a null result.
	/// </summary>
	void InviteCallback(IResult result)
	{
		if(result == null){
			return;
		}

		if(!string.IsNullOrEmpty(result.Error)){

			return;
		}

		if(result.Cancelled){

			return;
		}

		// With no error and no cancel, an empty RawResult counts as nothing happening, and
		// otherwise every key and value of the result dictionary is printed.
		if(!string.IsNullOrEmpty(result.RawResult)){

			foreach(var entry in result.ResultDictionary){
				print(entry.Key);
				print(entry.Value);
			}

			print("successfully!");
		}else{
			print("Nothing happened");
		}
	}

	/// <summary>
	/// Cancelled is checked before PostId, so a cancelled share never earns coins, and a result
	/// with neither a post id nor an error falls into the empty last branch and does nothing.
	/// </summary>
	void HomeShareCallback (IShareResult result) {
		if (result.Cancelled) {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_CANCELLED));
			StartCoroutine (URecordCommon.URecordClick (URecordPage.home, "setting_menu", "fb_share_button", "source_click_icon", "fb_share_cancelled"));
		} else if (!string.IsNullOrEmpty (result.PostId)) {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_SUCCESS));
			StartCoroutine (URecordCommon.URecordClick (URecordPage.home, "setting_menu", "fb_share_button", "source_click_icon", "fb_share_successed"));
			PuzzleManager.puzzleManager.AddCoins (100);
			PuzzleManager.puzzleManager.PlayFlyCoinsAnim ();
			// Coins are added and the animation started first, and the alert is closed only if its
			// GameObject is active at that moment.
			if(PuzzleManager.puzzleManager.WatchVideoAlert.gameObject.activeSelf)
			{
				PuzzleManager.puzzleManager.CloseWatchVideoAlert ();
			}

		} else if (!string.IsNullOrEmpty (result.Error)) {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_FAILED));
			StartCoroutine (URecordCommon.URecordClick (URecordPage.home, "setting_menu", "fb_share_button", "source_click_icon", "fb_share_failed"));

		} else {

		}
	}

	/// <summary>
	/// Same branches as HomeShareCallback, but the click records use URecordPage.play instead of
	/// URecordPage.home.
	/// </summary>
	void PlayShareCallback (IShareResult result) {
		if (result.Cancelled) {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_CANCELLED));
			StartCoroutine (URecordCommon.URecordClick (URecordPage.play, "setting_menu", "fb_share_button", "source_click_icon", "fb_share_cancelled"));
		} else if (!string.IsNullOrEmpty (result.PostId)) {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_SUCCESS));
			StartCoroutine (URecordCommon.URecordClick (URecordPage.play, "setting_menu", "fb_share_button", "source_click_icon", "fb_share_successed"));
			PuzzleManager.puzzleManager.AddCoins (100);
			PuzzleManager.puzzleManager.PlayFlyCoinsAnim ();
			if(PuzzleManager.puzzleManager.WatchVideoAlert.gameObject.activeSelf)
			{
				PuzzleManager.puzzleManager.CloseWatchVideoAlert ();
			}
		} else if (!string.IsNullOrEmpty (result.Error)) {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_FAILED));
			StartCoroutine (URecordCommon.URecordClick (URecordPage.play, "setting_menu", "fb_share_button", "source_click_icon", "fb_share_failed"));

		} else {

		}
	}

	/// <summary>
	/// Unlike the home and play callbacks, the last branch here treats a result with no cancel,
	/// post id or error as a success, so it also adds 100 coins and records a success event.
	/// </summary>
	void RewardShareCallback (IShareResult result) {
		if (result.Cancelled) {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_CANCELLED));
			// The page value is passed as both of the first two click arguments, where the home
			// and play callbacks pass a page and the literal setting_menu.
			StartCoroutine (URecordCommon.URecordClick (URecordPage.play_reward_fb_share_dialog, URecordPage.play_reward_fb_share_dialog, "fb_share_button", "source_click_icon", "fb_share_cancelled"));
		} else if (!string.IsNullOrEmpty (result.PostId)) {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_SUCCESS));
			StartCoroutine (URecordCommon.URecordClick (URecordPage.play_reward_fb_share_dialog, URecordPage.play_reward_fb_share_dialog, "fb_share_button", "source_click_icon", "fb_share_successed"));

			PuzzleManager.puzzleManager.AddCoins (100);
			PuzzleManager.puzzleManager.PlayFlyCoinsAnim ();
			if(PuzzleManager.puzzleManager.WatchVideoAlert.gameObject.activeSelf)
			{
				PuzzleManager.puzzleManager.CloseWatchVideoAlert ();
			}
		} else if (!string.IsNullOrEmpty (result.Error)) {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_FAILED));
			StartCoroutine (URecordCommon.URecordClick (URecordPage.play_reward_fb_share_dialog, URecordPage.play_reward_fb_share_dialog, "fb_share_button", "source_click_icon", "fb_share_failed"));


		} else {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_SUCCESS));
			StartCoroutine (URecordCommon.URecordClick (URecordPage.play_reward_fb_share_dialog, URecordPage.play_reward_fb_share_dialog, "fb_share_button", "source_click_icon", "fb_share_successed"));

			PuzzleManager.puzzleManager.AddCoins (100);
			PuzzleManager.puzzleManager.PlayFlyCoinsAnim ();
			if(PuzzleManager.puzzleManager.WatchVideoAlert.gameObject.activeSelf)
			{
				PuzzleManager.puzzleManager.CloseWatchVideoAlert ();
			}

		}
	}

	public void LevelPassShareToFacebook () {
		FB.ShareLink(new System.Uri("http://share.example/game/index.html"), "Beat your brain and challenge your vocab!", "Cool, Brain burning, Enjoy the fun of crossword Today. Play and Download now!", new System.Uri("http://share.example/game/banner.png"), LevelPassShareCallback);
	}


	/// <summary>
	/// Records the same three outcomes as the other share callbacks but changes no coins or UI, and
	/// an outcome matching none of them is ignored.
	/// </summary>
	void LevelPassShareCallback (IShareResult result) {
		if (result.Cancelled) {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_CANCELLED));
			StartCoroutine (URecordCommon.URecordClick (URecordPage.play_level_clear_dialog, URecordPage.play_level_clear_dialog, "fb_share_button", "source_click_icon", "fb_share_cancelled"));
		} else if (!string.IsNullOrEmpty (result.PostId)) {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_SUCCESS));
			StartCoroutine (URecordCommon.URecordClick (URecordPage.play_level_clear_dialog, URecordPage.play_level_clear_dialog, "fb_share_button", "source_click_icon", "fb_share_successed"));
		} else if (!string.IsNullOrEmpty (result.Error)) {
			StartCoroutine(URecordCommon.URecordAppEvent(UAppEvent.FB_SHARE_FAILED));
			StartCoroutine (URecordCommon.URecordClick (URecordPage.play_level_clear_dialog, URecordPage.play_level_clear_dialog, "fb_share_button", "source_click_icon", "fb_share_failed"));


		} else {

		}
	}


}
