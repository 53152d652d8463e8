namespace GoogleMobileAds.Common {
    using GoogleMobileAds.Api;

    /// <summary>
    /// <para>Platform-specific Google Mobile Ads banner client interface.</para>
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient {
        /// <summary>
        /// <para>Create a banner view.</para>
        /// </summary>
        /// <param name="adUnitId">The ad unit ID to use for the banner.</param>
        /// <param name="adSize">The size of the banner.</param>
        /// <param name="position">The position of the banner within the screen.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// <para>Load a new ad with the specified ad request.</para>
        /// </summary>
        /// <param name="request">The AdRequest to use.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// <para>Show the banner ad.</para>
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// <para>Hide the banner ad.</para>
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// <para>Destroy the banner ad.</para>
        /// </summary>
        void DestroyBannerView();
    }
}
