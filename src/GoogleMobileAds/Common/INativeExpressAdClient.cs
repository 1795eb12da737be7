using System;

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	// Client interface for controlling a native express ad view.
	internal interface INativeExpressAdClient
	{
		// Raised when an ad is loaded into the native express ad view.
		event EventHandler<EventArgs> OnAdLoaded;

		// Raised when an ad fails to load into the native express ad view.
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		// Raised when an ad opens an overlay that covers the screen.
		event EventHandler<EventArgs> OnAdOpening;

		// Raised when an ad is closed.
		event EventHandler<EventArgs> OnAdClosed;

		// Raised when the user has left the application.
		event EventHandler<EventArgs> OnAdLeavingApplication;

		/// <Summary>
		/// Creates the native express ad view with the specified ad unit ID, ad size and position. Must
		/// be called before loading an ad.
		/// </Summary>
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

		/// <Summary>
		/// Loads a native express ad.
		/// </Summary>
		void LoadAd(AdRequest request);

		/// <Summary>
		/// Displays the native express ad view on the screen.
		/// </Summary>
		void ShowNativeExpressAdView();

		/// <Summary>
		/// Hides the native express ad view from the screen.
		/// </Summary>
		void HideNativeExpressAdView();

		/// <Summary>
		/// Destroys the native express ad view.
		/// </Summary>
		void DestroyNativeExpressAdView();
	}
}
