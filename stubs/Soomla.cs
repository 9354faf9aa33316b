// Stand-in for the Soomla store SDK (Soomla.Store): billing that answers unpaid. A balance is read from
// PlayerPrefs under "balance ITEM", which no start, setting or command of the program writes; only a test may.
using System;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		string[] GetItemIds();
	}

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized;
	}

	public static class SoomlaStore
	{
		internal static string[] items = new string[0];

		public static void Initialize(IStoreAssets assets)
		{
			items = assets.GetItemIds();
			StoreEvents.OnSoomlaStoreInitialized?.Invoke();
		}

		public static void RestoreTransactions() => Debug.Log("store: no purchases to restore");
	}

	public static class StoreInventory
	{
		public static int GetItemBalance(string itemId) => PlayerPrefs.GetInt(Key(itemId));

		public static void BuyItem(string itemId)
		{
			Key(itemId);
			Debug.Log("store: purchase of " + itemId + " not paid");
		}

		static string Key(string itemId) => Array.IndexOf(SoomlaStore.items, itemId) >= 0 ? "balance " + itemId : throw new Exception("unknown item " + itemId);
	}
}
