// Stand-in for the AppLovin SDK: a plain ad stand-in that prints the interstitial it is asked to show.
public static class AppLovin
{
	public static void InitializeSdk() { }
	public static void ShowInterstitial() => UnityEngine.Debug.Log("applovin interstitial shown");
}
