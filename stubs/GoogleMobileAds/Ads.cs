// Stand-in for the rest of the Google Mobile Ads plugin and its ad network (an ad service, not
// rebuilt): ads raise their events through IAdListener, and AdNetwork answers every call at once.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	// The events that banners and interstitials share.
	public abstract class AdEvents : IAdListener
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		void IAdListener.FireAdLoaded() => AdLoaded?.Invoke(this, EventArgs.Empty);
		void IAdListener.FireAdFailedToLoad(string message) => AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message });
		void IAdListener.FireAdOpened() => AdOpened?.Invoke(this, EventArgs.Empty);
		void IAdListener.FireAdClosing() => AdClosing?.Invoke(this, EventArgs.Empty);
		void IAdListener.FireAdClosed() => AdClosed?.Invoke(this, EventArgs.Empty);
		void IAdListener.FireAdLeftApplication() => AdLeftApplication?.Invoke(this, EventArgs.Empty);
	}

	public class BannerView : AdEvents
	{
		readonly IGoogleMobileAdsBannerClient client;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			client = new AdNetwork(this);
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request) => client.LoadAd(request);
	}

	public class InterstitialAd : AdEvents
	{
		readonly IGoogleMobileAdsInterstitialClient client;

		public InterstitialAd(string adUnitId)
		{
			client = new AdNetwork(this);
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) => client.LoadAd(request);
		public bool IsLoaded() => client.IsLoaded();
		public void Show() => client.ShowInterstitial();
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	// The ad network's client: a load is answered at once, and a shown interstitial is closed at
	// once, as if by the user.
	public class AdNetwork : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		// Whether the network has ads to give; only a test's own call switches it off.
		public static bool fill = true;
		readonly IAdListener listener;
		bool loaded;

		internal AdNetwork(IAdListener listener) => this.listener = listener;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void CreateInterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = fill;
			if (fill) listener.FireAdLoaded();
			else listener.FireAdFailedToLoad("No fill");
		}

		public bool IsLoaded() => loaded;

		public void ShowInterstitial()
		{
			if (!loaded) return;
			loaded = false;
			listener.FireAdOpened();
			listener.FireAdClosing();
			listener.FireAdClosed();
		}

		public void ShowBannerView() { }
		public void HideBannerView() { }
		public void DestroyBannerView() => loaded = false;
		public void DestroyInterstitial() => loaded = false;
	}
}
