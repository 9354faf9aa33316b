/*
 * Starts two ad SDKs, caches a Chartboost interstitial three seconds later, and draws buttons that
 * show either the example window's interstitial or Chartboost's.
 */
using UnityEngine;
using ChartboostSDK;

public class AdvertiseManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
		AppLovin.InitializeSdk ();
		CBExternal.init ();
		Invoke ("CacheAd", 3.0f);
	}
	void CacheAd(){
		Debug.Log ("after 3 seconds");
		CBExternal.cacheInterstitial (CBLocation.Default);
	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		if (GUI.Button (new Rect (10, 10, 120, 40), "Admob Ad")) {
			Soomla.Store.Example.ExampleWindow.instance.ShowInterstitial();
		}
		if (GUI.Button (new Rect (10, 60, 120, 40), "Chartboost Ad")) {
			ChartboostSDK.CBExternal.showInterstitial(CBLocation.Default);
			// Queues a fresh cache one second after showing, so the next tap has an interstitial
			// to display.
			Invoke("CacheAd",1);
		}

	}

}
