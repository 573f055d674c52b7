namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The format of an ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// As the only member, it is also the default value 0.
        /// </summary>
        CustomTemplate,
    }
}
