namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// This listener is used in both banner & interstitial ads to get callbacks when different ad
    /// events happen
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// When an ad is loaded, call this
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// When an ad fails to load, use this
        /// </summary>
        /// <param name="message">
        /// Some useful error message for logging and debugging
        /// </param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// When an ad is clicked and opens a new screen (probably inside the app)
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// When an ad is about to close
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// When an ad finished closing
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// When an ad is clicked and will open some external app
        /// </summary>
        void FireAdLeftApplication();
    }
}
