/*
 * The static puzzleManager field holds the last awoken instance. AddCoins adds to the saved coins,
 * counting 200 when none are saved, and PlayFlyCoinsAnim plays the coin sound and pops up CoinNum.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuzzleManager : MonoBehaviour
{
	public static PuzzleManager puzzleManager;
	public Image WatchVideoAlert;
	public Text CoinNum;

	void Awake ()
	{
		puzzleManager = this;
	}

	public void AddCoins (int coins)
	{
		PlayerPrefs.SetInt (DataStrings.KEY_COINS_COUNT, PlayerPrefs.GetInt (DataStrings.KEY_COINS_COUNT, 200) + coins);
	}

	public void PlayFlyCoinsAnim ()
	{
		SoundController.Sound.GetCoins ();
		EffectController.controller.PlayPopUpEffect (CoinNum.gameObject);
	}

	public void CloseWatchVideoAlert ()
	{
		WatchVideoAlert.gameObject.SetActive (false);
	}
}
