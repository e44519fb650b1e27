namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// A client for Google mobile banner ads.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a banner view client for the given ad size with the given ad unit. No ad is
        /// loaded, nor does the view appear along with this.
        /// </summary>
        /// <param name="adUnitId">
        /// The ad unit id for this banner
        /// </param>
        /// <param name="adSize">
        /// The ads size for a banner ad
        /// </param>
        /// <param name="position">
        /// The position of the banner ad
        /// </param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad onto a banner. No display is given after this call.
        /// </summary>
        /// <param name="request">Ad request</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows a banner view that has already been created either through or internal
        /// functions.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides a banner view, but keeps it around if it needs to be shown later on.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroy a banner view when it is no longer needed. The banner will disappear and
        /// its resources will be released.
        /// </summary>
        void DestroyBannerView();
    }
}
