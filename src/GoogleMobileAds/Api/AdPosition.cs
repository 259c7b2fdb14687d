namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Android enum to represent the ad position on the screen where the banner is anchored.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Position top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Position bottom of the screen.
        /// </summary>
        Bottom
    }
}
