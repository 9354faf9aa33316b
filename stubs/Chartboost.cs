// Stand-in for the Chartboost SDK (ChartboostSDK): a plain ad stand-in that caches an interstitial per
// location and shows only a cached one, which that uses up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class CBExternal
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void init() { }

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location);
			Debug.Log("chartboost interstitial cached");
		}

		public static void showInterstitial(CBLocation location) =>
			Debug.Log(cached.Remove(location) ? "chartboost interstitial shown" : "chartboost: no interstitial cached");
	}
}
