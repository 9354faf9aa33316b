/*
 * Sets up the in-app store, Google Play Games sign-in and ad gating, and persists across scenes as
 * the shared instance other scripts call. Awake initializes the store with ExampleAssets and signs
 * in. The purchase check runs right away without waiting for the sign-in result; it records
 * ad-removal ownership in adsBlocked and in PlayerPrefs, then enables MyAdmob unless ads are
 * blocked. Score, leaderboard, purchase and restore calls are thin wrappers over Social and
 * SoomlaStore.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using System;
using UnityEngine.UI;
using Soomla.Store;

namespace Soomla.Store.Example
{
	public class ExampleWindow : MonoBehaviour
	{
		public static  ExampleWindow instance;
		public bool adsBlocked;
		private  string gameServiceId;
		void Awake() {
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreIntitialized;
			SoomlaStore.Initialize(new ExampleAssets());
			LoginGmail();
		}
		void Start () {
			// instance is assigned here rather than in Awake, so callers can use it only after
			// Start has run.
			instance = this;
			gameServiceId = "YOUR_LEADERBOARD_ID";
			DontDestroyOnLoad (this.gameObject);
			// The key is written only when absent, so a 1 stored by the purchase check during
			// Awake is kept.
			if(!PlayerPrefs.HasKey("adsBlocked"))
			{
				PlayerPrefs.SetInt("adsBlocked",0);
			}
		}
		void Update () {
		}
		void LoginGmail()
        {
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().Build();
			PlayGamesPlatform.InitializeInstance(config);
			// recommended for debugging:
			PlayGamesPlatform.DebugLogEnabled = true;
			// Activate the Google Play Games platform
			PlayGamesPlatform.Activate();
			OnLogIn();
		}
		
		public void OnLogIn() {
			Social.localUser.Authenticate((bool success) => {
			if (success) {
		}
	});
			CheckIAP_PurchaseStatus();
			
			
		}
		public void OnSubmitScore(int score) {
			Social.ReportScore(score, gameServiceId, (bool success) => {
				if (success) {
				} else {
				}
			});
			// A score of 100 or more also requests an interstitial, which appears only if MyAdmob
			// is enabled.
			if(score >= 100)
			{
				ShowInterstitial();
			}
		}
		public void OnLeaderUI()
		{
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(gameServiceId);
		}
		void ShowAd()
		{
			// MyAdmob is enabled when either the in-memory flag is false or the saved key is 0.
			// When the item is not owned, both hold and ads turn on.
			if(!adsBlocked || PlayerPrefs.GetInt("adsBlocked") == 0)
			{
				gameObject.GetComponent<MyAdmob>().enabled = true;
			}
		
		}
		public void ShowInterstitial()
		{
			// The component's enabled state, set by ShowAd, serves as the ad gate.
			if(gameObject.GetComponent<MyAdmob>().enabled)
			{
				MyAdmob.instance.OnShowInterstitial();
			}
		}
		public void ShowBanner()
		{
			if(gameObject.GetComponent<MyAdmob>().enabled)
			{
				MyAdmob.instance.OnShowBanner();
			}
		}
		public void onSoomlaStoreIntitialized(){
			
		}
		void CheckIAP_PurchaseStatus()
		{
			Debug.Log(StoreInventory.GetItemBalance("stop_ads_item_id"));
			// A balance of at least 1 means the ad-removal item is owned. The flag is saved so
			// later launches read 1.
			if(StoreInventory.GetItemBalance("stop_ads_item_id")>=1)
			{
				adsBlocked = true;
				PlayerPrefs.SetInt("adsBlocked",1);
			}
			ShowAd();
			
		}
		public void OnPurchaseItem()
		{
			try{
				Debug.Log("attempt to purchase");
				// Store exceptions are logged and not rethrown, so a failed purchase doesn't stop
				// the menu.
				StoreInventory.BuyItem("stop_ads_item_id");
			}
			catch (Exception ex){
				Debug.Log("SOOMLA/UNITY" + ex.Message);
			}
		}
		public void RestorePurchases()
		{
			try{
				SoomlaStore.RestoreTransactions();
			}
			catch (Exception ex){
				Debug.Log("SOOMLA/UNITY" + ex.Message);
			}
		}
		
	}
}
