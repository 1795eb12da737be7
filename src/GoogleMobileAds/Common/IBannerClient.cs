using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // Client interface for controlling a banner view.
    internal interface IBannerClient
    {
        // Raised when an ad is loaded into the banner view.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load into the banner view.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when an ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the user has left the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <Summary>
        /// Creates an IBannerView with the specified ad unit ID and ad size. Must
        /// be called before loading an ad.
        /// </Summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <Summary>
        /// Loads an ad to be displayed inside the banner view.
        /// </Summary>
        void LoadAd(AdRequest request);

        /// <Summary>
        /// Displays the banner view on the screen.
        /// </Summary>
        void ShowBannerView();

        /// <Summary>
        /// Hides the banner view from the screen.
        /// </Summary>
        void HideBannerView();

        /// <Summary>
        /// Destroys the banner view.
        /// </Summary>
        void DestroyBannerView();
    }
}
