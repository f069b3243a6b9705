namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The only member, so its integer value is 0.
        /// </summary>
        CustomTemplate
    }
}
