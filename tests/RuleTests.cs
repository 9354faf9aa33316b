/*
 * Checks the rules that gate ads and the notice: an owned stop-ads item, when the notice appears,
 * which notice links open, and the score below which no interstitial shows.
 */
using UnityEngine;
using Xunit;

public class RuleTests : HostTest
{
	[Fact]
	public void OwnedStopAdsItemKeepsAdsOff()
	{
		PlayerPrefs.SetInt("balance stop_ads_item_id", 1);
		var printed = Menu() + Run("click Admob Ad");
		Assert.False(Ads.enabled);
		Assert.DoesNotContain("admob", printed);
	}

	[Fact]
	public void NoticeAtMenuStartOnlyWithBoardEntries()
	{
		Menu();
		Assert.False(Find("Notice").activeSelf);
		Submit("https://example.com/game");
		Assert.True(Find("Notice").activeSelf);
	}

	[Fact]
	public void NoticeIgnoresALinkThatIsNotHttp()
	{
		Submit("ftp://example.com/game");
		Assert.DoesNotContain("open", Run("click Notice"));
	}

	[Fact]
	public void ScoreBelow100ShowsNoInterstitial()
	{
		Drive();
		// Falling right after the start scores under 100.
		var printed = Fall();
		Assert.Contains("scene Restart", printed);
		Assert.DoesNotContain("interstitial", printed);
	}
}
