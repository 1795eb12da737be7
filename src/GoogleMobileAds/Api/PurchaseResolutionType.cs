namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Resolution types that can occur when processing a customIAP.
	/// </summary>
	public enum PurchaseResolutionType
	{
		/// <summary>
		/// Failure is the first member, so it is the enum's default value.
		/// </summary>
		Failure,
		Success,
		Cancelled,
		InvalidProduct
	}
}
