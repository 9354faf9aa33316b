namespace Soomla.Store.Example
{
	/// <summary>
	/// The store's assets: the one item the game sells, which stops the ads.
	/// </summary>
	public class ExampleAssets : IStoreAssets
	{
		public string[] GetItemIds() {
			return new string[] { "stop_ads_item_id" };
		}
	}
}
