namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Clients that wish to use a default handling of in-app purchase ads must
	/// implement the IDefaultInAppPurchaseProcessor interface.
	/// </summary>
	public interface IDefaultInAppPurchaseProcessor
	{
		/// <summary>
		/// Gets the android public key used to purchase IAB's.
		/// </summary>
		/// <value>The android public key.</value>
		string AndroidPublicKey { get; }

		/// <summary>
		/// Processess a successful purchase of an IAP. 
		/// </summary>
		/// <param name="result">Result.</param>
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

		/// <summary>
		/// Determines whether this instance is valid purchase the specified sku.
		/// </summary>
		/// <returns><c>true</c> if this instance is valid purchase the specified sku; otherwise, <c>false</c>.</returns>
		/// <param name="sku">SKU to verify.</param>
		bool IsValidPurchase(string sku);
	}
}
