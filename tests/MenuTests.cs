/*
 * Menu-scene tests. Each one opens the menu and checks what a button prints or changes: the sound
 * toggle, loading the run, store and share links, quitting, leader board order, the unpaid
 * purchase path, the submitted notice and the ad buttons.
 */
using Soomla.Store;
using Soomla.Store.Example;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void UnpaidStartEnablesAdsAndShowsTheBanner()
	{
		var printed = Menu();
		Assert.True(Ads.enabled);
		Assert.Contains("admob banner requested", printed);
		Assert.Contains("admob banner shown", printed);
	}

	[Fact]
	public void SoundButtonsSetTheVolumeAndSwap()
	{
		Menu();
		Run("click SoundOn");
		// SoundOn mutes the volume to 0 and swaps in SoundOff. SoundOff sets the volume back to 2.
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Find("SoundOff").activeSelf && !Find("SoundOn").activeSelf);
		Run("click SoundOff");
		Assert.Equal(2, AudioListener.volume);
		Assert.True(Find("SoundOn").activeSelf && !Find("SoundOff").activeSelf);
	}

	[Fact]
	public void PlayLoadsTheRunAtFullSpeed()
	{
		Menu();
		// Time is frozen first, so the check proves that PlayAgain resets the scale to 1.
		Time.timeScale = 0;
		Assert.Contains("scene MainScence", Run("click PlayAgain"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find("player").activeSelf);
	}

	[Fact]
	public void StoreLinksOpen()
	{
		Menu();
		Assert.Contains("open market://details?id=com.garvetec.jumpcar3d", Run("click Review"));
		Assert.Contains("open https://play.google.com/store/apps/developer?id=GarveTec", Run("click MoreGames"));
	}

	[Fact]
	public void ExitAndEscapeQuit()
	{
		Menu();
		Assert.Contains("quit", Run("click Exit"));
		Assert.True(Engine.Quit);
		// Quit is reset so that the Escape check cannot pass on the earlier click's flag.
		Engine.Quit = false;
		Assert.Contains("quit", Run("key Escape"));
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void LeaderBoardShowsReportedScoresHighestFirst()
	{
		Menu();
		ExampleWindow.instance.OnSubmitScore(40);
		ExampleWindow.instance.OnSubmitScore(90);
		// Scores are submitted as 40 and then 90 but listed as 90, 40, so the board sorts highest
		// first whatever the order of submission.
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 90, 40", Run("click LeaderBoard"));
	}

	[Fact]
	public void RemoveAdsIsNotPaidAndRestoreGivesNothing()
	{
		Menu();
		var printed = Run("click RemoveAds", "click RestoreAds");
		Assert.Contains("attempt to purchase", printed);
		Assert.Contains("store: purchase of stop_ads_item_id not paid", printed);
		Assert.Contains("store: no purchases to restore", printed);
		// The purchase is reported as not paid, so the balance stays 0 and ads stay on.
		Assert.Equal(0, StoreInventory.GetItemBalance("stop_ads_item_id"));
		Assert.True(Ads.enabled);
	}

	[Fact]
	public void ShareOpensEscapedUrls()
	{
		Menu();
		// Query values are form-encoded: spaces become +, colon, slash, question mark and equals
		// become %3A, %2F, %3F and %3D, and the apostrophe becomes %27.
		Assert.Contains("open http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdeveloper%3Fid%3DGarveTec&name=HEY!+I+AM+PLAYING++JUMPCAR3D+!&caption=IT%27S+AN+AWESOME+GAME&description=&picture=", Run("click Facebook"));
		Assert.Contains("open http://twitter.com/intent/tweet?text=HEY!+I+AM+PLAYING+JUMPCAR3D!%2C+IT%27S+AN+AWESOME+GAME+jumpcar3d.example&lang=en", Run("click Twitter"));
	}

	[Fact]
	public void SubmittedNoticeShowsTheDescriptionAndDownloadedIcon()
	{
		Submit("https://example.com/game");
		var notice = Find("Notice");
		Assert.True(notice.activeSelf);
		Assert.Equal("A fine game", notice.GetComponent<UILabel>().text);
		// Matching the three written bytes shows the texture came from the file link.
		Assert.Equal(new byte[] { 1, 2, 3 }, ((Texture2D)notice.GetComponent<UITexture>().mainTexture).bytes);
	}

	[Fact]
	public void NoticeOpensItsLinkAndCloses()
	{
		Submit("https://example.com/game");
		Assert.Contains("open https://example.com/game", Run("click Notice"));
		Run("click Close");
		Assert.False(Find("Notice").activeSelf);
	}

	[Fact]
	public void AdButtonsShowChartboostWhenCachedAndAdmobThroughTheGame()
	{
		Menu();
		// After 3 seconds an interstitial is cached. Showing it uses it up, so the next click
		// finds none. Another second caches a new one. The Admob button shows its ad whenever it
		// is clicked.
		Assert.Contains("chartboost interstitial shown", Run("wait 3", "click Chartboost Ad"));
		Assert.Contains("no interstitial cached", Run("click Chartboost Ad"));
		Assert.Contains("chartboost interstitial shown", Run("wait 1", "click Chartboost Ad"));
		Assert.Contains("admob interstitial shown", Run("click Admob Ad"));
	}
}
