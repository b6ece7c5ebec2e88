using UnityEngine;
using UnityEngine.UI;

public class CoinCount : MonoBehaviour {

	public Text CoinNum;
	private int count;


	/// <summary>
	/// Runs every frame, so the label follows coin changes saved to PlayerPrefs.
	/// </summary>
	void Update ()
	{
		if (PlayerPrefs.HasKey (DataStrings.KEY_COINS_COUNT)) {  
			count = PlayerPrefs.GetInt (DataStrings.KEY_COINS_COUNT, 200);

		}
		else{
			// Seeds 200 coins on first run and shows them on this frame already.
			PlayerPrefs.SetInt (DataStrings.KEY_COINS_COUNT, 200);
			count = 200;

		}
		Ulti.SetRectTransformSize (CoinNum.gameObject.GetComponent<RectTransform> (), new Vector2 (100, 100));
		SetCoinCount(count);
	}

	public void SetCoinCount(int count)
	{
		this.CoinNum.text = count.ToString();

	}
		

}
