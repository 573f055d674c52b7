namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender information for use in ad management.
    /// </summary>
    public enum Gender { Unknown, Male, Female };
}
