namespace GoogleMobileAds.Common {
    /// <summary>
    /// <para>Platform-specific ad listener interface.</para>
    /// </summary>
    internal interface IAdListener {
        /// <summary>
        /// <para>Called when an ad is successfully loaded.</para>
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// <para>Called if an error occurs during loading.</para>
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// <para>Called when the ad is displayed.</para>
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// <para>Called when the ad is about to close.</para>
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// <para>Called when the ad is closed.</para>
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// <para>Called when the user will leave the app.</para>
        /// </summary>
        void FireAdLeftApplication();
    }
}
