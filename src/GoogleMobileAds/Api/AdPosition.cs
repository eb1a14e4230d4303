namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The screen position of the banner
    /// </summary>
    public enum AdPosition
    {

        /// <summary>
        /// Top position.
        /// </summary>
        Top,
        /// <summary>
        /// Bottom position.
        /// </summary>
        Bottom,
        /// <summary>
        /// Top left position.
        /// </summary>
        TopLeft,
        /// <summary>
        /// Top right position.
        /// </summary>
        TopRight,
        /// <summary>
        /// Bottom left position.
        /// </summary>
        BottomLeft,
        /// <summary>
        /// Bottom right position.
        /// </summary>
        BottomRight

    }
}
