// Stand-ins for the ad SDKs, as there is no ad network here: Heyzap's rewarded video, which never
// has a video ready, and Ketchapp's cross-promo, which opens and closes at once.
using UnityEngine;

public static class HZIncentivizedAd
{
	/// <summary>How many fetches were asked for.</summary>
	public static int fetchCount;

	public static void Fetch() { fetchCount++; }
	public static bool IsAvailable() { return false; }
}

public static class KetchappPromo
{
	/// <summary>Tells the GameObject named iOSBridge that the promo paused the game, then that it closed.</summary>
	public static void RequestKetchappPromo()
	{
		Debug.Log("KetchappPromo: the promo opens and closes");
		GameObject bridge = GameObject.Find("iOSBridge");
		bridge.SendMessage("PauseGame", "");
		bridge.SendMessage("UnPauseGame", "");
	}
}
