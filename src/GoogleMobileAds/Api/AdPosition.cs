namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Position enum of the Google Mobile Ads Unity Plugin Banner Ads.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Each member's integer value follows its position, with Top as 0.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
