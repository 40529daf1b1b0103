// Stand-in for the AdMob plug-in: an ad service, not rebuilt; it logs what it was asked.
using UnityEngine;

public static class AdMob
{
	public static void StartAdMob()
	{
		Debug.Log("AdMob: start");
	}

	public static void StopAdMob()
	{
		Debug.Log("AdMob: stop");
	}

	public static void showInterstitial()
	{
		Debug.Log("AdMob: interstitial");
	}
}
