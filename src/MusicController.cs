/*
 * The static Music field holds the last awoken instance, and BG_menu plays MenuClip through this
 * object's AudioSource.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{
	public static MusicController Music;
	public AudioClip MenuClip;

	void Awake ()
	{
		Music = this;
	}

	public void BG_menu ()
	{
		AudioSource source = GetComponent<AudioSource> ();
		source.clip = MenuClip;
		source.Play ();
	}
}
