/*
 * Manages ads for an object that also has an AdMobPlugin. Start initializes AppLovin, creates the
 * AdMob banner together with the interstitial unit, and requests an ad. When the plugin reports a
 * loaded banner or interstitial, the handlers show it at once. OnShowInterstitial switches between
 * AdMob and AppLovin on each call, using the static googleAd flag. The Chartboost methods cache a
 * new interstitial one second after init and after each showing.
 */
using UnityEngine;

/// <summary>
/// RequireComponent guarantees that GetComponent&lt;AdMobPlugin&gt; in Start finds a plugin.
/// </summary>
[RequireComponent(typeof(AdMobPlugin))]
public class MyAdmob : MonoBehaviour
{
	public static  MyAdmob instance= null;

	private AdMobPlugin admob;
	private static Vector2 BUTTON_SIZE = new Vector2 (100, 50);
	private string AD_UNIT_ID = "YOUR_ADMOB_BANNER_UNIT_ID";
	private string INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	public static  bool googleAd;
	void Start ()
	{
		googleAd = false;

		Debug.Log ("ndfhdsfjlkdfshlkdsjfdslkfj");

		instance = this; 
	
		AppLovin.InitializeSdk();
		
		admob = GetComponent <AdMobPlugin> ();
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.Banner, false, INTERSTITIAL_ID, false);
	
		// The banner is not shown here; it appears when HandleAdLoaded runs.
		admob.RequestAd();

	}
	private void InitializeChartboost()
	{
		
		ChartboostSDK.CBExternal.init();
		
		Invoke("CacheAd", 1);
		
	}
	private void CacheAd()
	{
		
		ChartboostSDK.CBExternal.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		
	}
	private void ShowAdvertises()
	{
	}
	

	void OnEnable()
	{
		AdMobPlugin.AdClosed += () =>  Debug.Log("AdClosed");  
		AdMobPlugin.AdFailedToLoad += () =>  Debug.Log("AdFailedToLoad");  
		AdMobPlugin.AdLeftApplication += () =>  Debug.Log("AdLeftApplication"); 
		AdMobPlugin.AdOpened += () =>  Debug.Log("AdOpened"); 
		
		AdMobPlugin.InterstitialClosed += () =>  Debug.Log("InterstitialClosed"); 
		AdMobPlugin.InterstitialFailedToLoad += () =>  Debug.Log("InterstitialFailedToLoad"); 
		AdMobPlugin.InterstitialLeftApplication += () =>  Debug.Log("InterstitialLeftApplication"); 
		AdMobPlugin.InterstitialOpened += () =>  Debug.Log("InterstitialOpened"); 
		
		
		// These handlers are named so OnDisable can remove them. While they are attached, every
		// loaded ad is shown immediately.
		AdMobPlugin.AdLoaded += HandleAdLoaded;
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
	}

	void OnDisable()
	{
	
		AdMobPlugin.AdLoaded -= HandleAdLoaded;
		
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}

	void HandleAdLoaded()
	{
		admob.ShowBanner();
		
	
	}
	void HandleInterstitialLoaded()
	{
		admob.ShowInterstitial();
		
	
	}


	public void OnShowBanner()
	{
		admob.ShowBanner();
		Debug.Log("banner show");
	}

	public void OnShowInterstitial()
	{
		// Calls alternate. When the flag is false, an AdMob interstitial is requested
		// (HandleInterstitialLoaded shows it later) and the flag is set. The next call shows an
		// AppLovin interstitial and clears the flag. Start resets the flag to false.
		if(googleAd==false)
		{
			admob.RequestInterstitial();
			googleAd=true;
		}
		else
		{
			//Call LovinAds
			AppLovin.ShowInterstitial();
			googleAd=false;	
		}
	}


	public void ShowChartboostInterstitial()
	{
		ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
				// A fresh interstitial is cached one second later so the next show has one ready.
				Invoke("CacheAd", 1);
	
	}
	
}
