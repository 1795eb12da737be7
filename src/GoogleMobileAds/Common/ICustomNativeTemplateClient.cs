using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    using System;

// Client interface for Custom Native Templates
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template identifier.
        /// </summary>
        /// <returns>The template identifier.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets the image byte array.
        /// </summary>
        /// <returns>The optional image byte array, null if not found.</returns>
        /// <param name="key">Name of the asset, also the value passed into the callback if there's
        /// an available custom native ad.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets a list of available asset names for a custom native ad.
        /// </summary>
        /// <returns>The available asset names.</returns>
        List<String> GetAvailableAssetNames();

        /// <summary>
        /// Gets the text or optional associated string of an object if available.
        /// </summary>
        /// <returns>The text from the ad or null.</returns>
        /// <param name="key">Key.</param>
        string GetText(string key);

        /// <summary>
        /// Performs a click on an asset.
        /// </summary>
        /// <returns>The click.</returns>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression on the native custom ad template.
        /// </summary>
        void RecordImpression();
    }
}
