using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    using System;

    /// <summary>
    /// Platform-side ad loader. LoadAd reports its outcome through OnCustomNativeTemplateAdLoaded
    /// or OnAdFailedToLoad, not through a return value.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Raised when a an ad fails to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Raised when a custom native ad has been loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Requests a new ad for the ad loader.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
