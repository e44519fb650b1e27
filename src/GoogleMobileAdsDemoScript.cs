using System;
using UnityEngine;
using GoogleMobileAds.Api;



public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript instance = null;

	public BannerView bannerView = null;
	public InterstitialAd interstitial = null;

	public static bool isExit = false;
	public static string level_name;


	void Start()
	{	
		instance = this;
		isExit = false;
		DontDestroyOnLoad(this.gameObject);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		RequestInterstitial ();
	}

	void OnGUI()
	{
	}


	// Sample code that requests Banners / Interstitials
	public void RequestBanner()
	{
#if UNITY_IPHONE
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
#else
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
#endif

		// Create a 320x50 banner at top of the screen
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		
		// Register for ad events.
		bannerView.AdLoaded += this.HandleAdLoaded;
		bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
		bannerView.AdOpened += this.HandleAdOpened;
		bannerView.AdClosing += this.HandleAdClosing;
		bannerView.AdClosed += this.HandleAdClosed;
		bannerView.AdLeftApplication += this.HandleAdLeftApplication;

		
		// Load a banner ad.
		bannerView.LoadAd(this.createAdRequest());
		
	}

	public void RequestInterstitial()
	{
#if UNITY_IPHONE
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
#else
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
#endif
		
		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);

		
		// Register for ad events.
		interstitial.AdLoaded += this.HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
		interstitial.AdOpened += this.HandleInterstitialOpened;
		interstitial.AdClosing += this.HandleInterstitialClosing;
		interstitial.AdClosed += this.HandleInterstitialClosed;
		interstitial.AdLeftApplication += this.HandleInterstitialLeftApplication;
		
		// Load an interstitial ad.
		interstitial.LoadAd(this.createAdRequest());
		
	}

	// Returns an ad request.
	public AdRequest createAdRequest()
	{
		return new AdRequest.Builder().Build();
	}
	
	public void ShowInterstitial()
	{
		Debug.Log ("working!!!");
		if (interstitial.IsLoaded()) {
			interstitial.Show();	
			
		}
		else{
			if(isExit){
				Application.LoadLevel("start");
			}
			else{
			Application.LoadLevel(Application.loadedLevel);
			}

		}
		RequestInterstitial ();


	}

	#region Banner callback handlers


	public void HandleAdLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");
	}
		
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}
			
	void HandleAdClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}
		
	public void HandleAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}
		
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
	#endregion
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);


	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		



		MonoBehaviour.print("HandleInterstitialClosed event received");
		if (isExit) {
		   Application.Quit();
		} 
		else {
			Application.LoadLevel(level_name);
		}

		}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
	#endregion
}
