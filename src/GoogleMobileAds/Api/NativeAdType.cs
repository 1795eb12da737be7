namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines the types of ads supported for native ads.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This ad type renders based on a native client-side template, with ad
        /// components (such as the title, images, and call to actions)
        /// generically returned from the ad server. For these ad types, an
        /// already template implemented should be created.
        /// </summary>
        CustomTemplate
    }
}
