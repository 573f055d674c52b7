namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Positions of ad Views relative to the containing View.
    /// </summary>
    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center };
}
