namespace GoogleMobileAds.Api
{
    // AdLoader start
    /// <summary>
    /// Native ad types for the AdLoader to load.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Only value, so it is also the default.
        /// </summary>
        CustomTemplate,
    }
    // AdLoader end

    // Ad targeting info start
    /// <summary>
    /// Constants for specifying the gender you'd like to target for ads.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// First value, so it is the default when no gender is set.
        /// </summary>
        Unknown,
        Male,
        Female,
    }
}
