namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Values for setting the gender as part of ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Indicates to use the gender default value of the devleoper's ad account.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Indicates to treat the user as a male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Indicates to treat the user as a female.
        /// </summary>
        Female = 2
    }
}
