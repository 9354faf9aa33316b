// Stand-in for the AdMob Unity plugin (AdMobPlugin): a plain ad stand-in that prints what it is asked to
// show; a request loads at once.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { Banner }

	public static Action AdLoaded, AdClosed, AdFailedToLoad, AdLeftApplication, AdOpened;
	public static Action InterstitialLoaded, InterstitialClosed, InterstitialFailedToLoad, InterstitialLeftApplication, InterstitialOpened;

	public void CreateBanner(string adUnitId, AdSize size, bool isTopPosition, string interstitialId, bool isTestDevice) { }

	public void RequestAd()
	{
		Debug.Log("admob banner requested");
		AdLoaded?.Invoke();
	}

	public void ShowBanner() => Debug.Log("admob banner shown");

	public void RequestInterstitial()
	{
		Debug.Log("admob interstitial requested");
		InterstitialLoaded?.Invoke();
	}

	public void ShowInterstitial() => Debug.Log("admob interstitial shown");
}
