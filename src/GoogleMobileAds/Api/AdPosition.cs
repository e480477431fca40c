namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes positions options on a view.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Where the ad is placed on screen.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
