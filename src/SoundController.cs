/*
 * The static Sound field holds the last awoken instance, and Click and GetCoins each play their
 * clip once on this object's AudioSource.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public static SoundController Sound;
	public AudioClip ClickClip;
	public AudioClip CoinsClip;

	void Awake ()
	{
		Sound = this;
	}

	public void Click ()
	{
		GetComponent<AudioSource> ().PlayOneShot (ClickClip);
	}

	public void GetCoins ()
	{
		GetComponent<AudioSource> ().PlayOneShot (CoinsClip);
	}
}
