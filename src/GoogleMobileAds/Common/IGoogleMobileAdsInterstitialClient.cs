namespace GoogleMobileAds.Common {
	using GoogleMobileAds.Api;
	
	/// <summary>
	/// A client for Google interstitial ads.
	/// </summary>
	internal interface IGoogleMobileAdsInterstitialClient {
		/// <summary>
		/// Create an interstitial ad with a given ad unit. No ad is loaded, nor is it shown.
		/// </summary>
		/// <param name="adUnitId">The ad unit id for this interstitial.</param>
		void CreateInterstitialAd (string adUnitId);
		
		/// <summary>
		/// Load an ad irectly into an interstitial. No displaying is done.
		/// </summary>
		/// <param name="request">The ad request.</param>
		void LoadAd (AdRequest request);

		/// <summary>
		/// Check if an interstitial is loaded with an ad.
		/// </summary>
		bool IsLoaded();
		
		/// <summary>
		/// Show the given interstitial.
		/// </summary>
		void ShowInterstitial ();
		
		/// <summary>
		/// Destroy the given interstitial. The view will disappear, and its resources will be
		/// released.
		/// </summary>
		void DestroyInterstitial ();
	}
}
