namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Interface that contains an in app purchase result to be consumed by the
	/// code implementing the `IDefaultInAppPurchaseProcessor` object.
	///
	/// This object is a means by which the client code can finish an IAP and
	/// release the purchase back to Google Play's servers to free up the sku for
	/// purchase again.
	/// </summary>
	public interface IInAppPurchaseResult
	{
		/// <summary>
		/// Gets the product's sku from the Google Play's API
		/// </summary>
		/// <value>The product identifier.</value>
		string ProductId { get; }
	
		/// <summary>
		/// Call this method when the IAP has been fully processed.
		/// </summary>
		void FinishPurchase();
	}
}
