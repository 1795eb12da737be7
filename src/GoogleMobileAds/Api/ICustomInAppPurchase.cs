namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Describes an IAP that must be processed through custom code rather than
	/// through Google Play's built-in billing.
	/// </summary>
	public interface ICustomInAppPurchase
	{
		/// <summary>
		/// Gets the product's sku from the Google Play's API
		/// </summary>
		/// <value>The product identifier.</value>
		string ProductId { get; }

		/// <summary>
		/// Records the resolution of the in app purchase.
		/// </summary>
		/// <param name="resolution">Resolution.</param>
		void RecordResolution(PurchaseResolutionType resolution);
	}
}
