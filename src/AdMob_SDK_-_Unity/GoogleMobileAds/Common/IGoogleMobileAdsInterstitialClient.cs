namespace GoogleMobileAds.Common {
    using GoogleMobileAds.Api;

    /// <summary>
    /// <para>Interface for native implementations of the interstitial.</para>
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient {
        /// <summary>
        /// <para>Creates an interstitial ad.</para>
        /// </summary>
        /// <param name="adUnitId">The ad unit ID to use.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// <para>Loads an interstitial ad.</para>
        /// </summary>
        /// <param name="request">The ad request to use.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// <para>Returns true if the ad has loaded and ready to be shown.</para>
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// <para>Shows an interstitial ad.</para>
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// <para>Destroys the interstitial ad.</para>
        /// </summary>
        void DestroyInterstitial();
    }
}
