// Stand-in for Google's mobile ads service (GoogleMobileAds): a blank interstitial, served at once.
// InterstitialAd implements the SDK's IAdListener and works through a client that implements its
// IGoogleMobileAdsInterstitialClient.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class InterstitialAd : IAdListener
	{
		readonly IGoogleMobileAdsInterstitialClient client;

		public event EventHandler<EventArgs> AdLoaded = delegate { };
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad = delegate { };
		public event EventHandler<EventArgs> AdOpened = delegate { };
		public event EventHandler<EventArgs> AdClosing = delegate { };
		public event EventHandler<EventArgs> AdClosed = delegate { };
		public event EventHandler<EventArgs> AdLeftApplication = delegate { };

		public InterstitialAd(string adUnitId)
		{
			client = new BlankInterstitialClient(this);
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public bool IsLoaded() { return client.IsLoaded(); }
		public void Show() { client.ShowInterstitial(); }
		public void Destroy() { client.DestroyInterstitial(); }

		void IAdListener.FireAdLoaded() { AdLoaded(this, EventArgs.Empty); }
		void IAdListener.FireAdFailedToLoad(string message) { AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message }); }
		void IAdListener.FireAdOpened() { AdOpened(this, EventArgs.Empty); }
		void IAdListener.FireAdClosing() { AdClosing(this, EventArgs.Empty); }
		void IAdListener.FireAdClosed() { AdClosed(this, EventArgs.Empty); }
		void IAdListener.FireAdLeftApplication() { AdLeftApplication(this, EventArgs.Empty); }
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	internal class BlankInterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		readonly IAdListener listener;
		bool loaded;

		public BlankInterstitialClient(IAdListener listener) { this.listener = listener; }

		public void CreateInterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			// Loading succeeds at once, inside this call. The real SDK loads over the network and
			// raises AdLoaded or AdFailedToLoad later.
			loaded = true;
			listener.FireAdLoaded();
		}

		public bool IsLoaded() { return loaded; }

		public void ShowInterstitial()
		{
			Console.WriteLine("Ad: a blank interstitial is shown and closed");
			listener.FireAdOpened();
			listener.FireAdClosing();
			listener.FireAdClosed();
		}

		public void DestroyInterstitial() { loaded = false; }
	}
}
