namespace GoogleMobileAds.Api
{
    /// <summary>
    /// <para>Invariant categories of gender.</para>
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// <para>No gender has been provided.</para>
        /// </summary>
        Unknown,
        /// <summary>
        /// <para>Male gender (as in a "man" sense).</para>
        /// </summary>
        Male,
        /// <summary>
        /// <para>Female gender (as in a "woman" sense).</para>
        /// </summary>
        Female,
    }
}
