// Stand-in for the ad service, which is not rebuilt here: it logs the ad that it would show.
public static class BBaseAds
{
	public static void ShowExitFullAds()
	{
		UnityEngine.Debug.Log("BBaseAds shows the exit full-screen ad");
	}
}
