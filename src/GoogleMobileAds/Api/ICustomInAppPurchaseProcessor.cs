namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Client must implement this to process any custom purchases (managed
	/// through the in-app purchase object).
	/// </summary>
	public interface ICustomInAppPurchaseProcessor
	{
		/// <summary>
		/// Processes the in app purchase to be consumed by the client consumer.
		/// </summary>
		/// <param name="purchase">Purchase.</param>
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}
}
