namespace GoogleMobileAds.Api
{
    /// <summary>
    /// <para>Invariant identifiers of the banner ad location.</para>
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// <para>The top of the display.</para>
        /// </summary>
        Top,
        /// <summary>
        /// <para>The bottom of the display.</para>
        /// </summary>
        Bottom,
    }
}
