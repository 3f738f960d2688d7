/*
 * Stand-in for the Google Mobile Ads plug-in's platform client (as its editor client, it implements
 * the plug-in's interfaces of src/GoogleMobileAds/Common). No network: LoadAd "loads" at once and
 * raises OnAdLoaded; showing and hiding are recorded in loaded, visible and shows, which the host
 * or a test can read.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	public class DummyClient : IBannerClient, IInterstitialClient
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public string adUnitId;
		public AdSize adSize;
		public bool loaded;   // an ad is there to show
		public bool visible;  // a banner on screen
		public int shows;     // how many times an ad was shown

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; this.adSize = adSize; }
		public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y) { this.adUnitId = adUnitId; this.adSize = adSize; }
		public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void ShowBannerView() { if (!visible) shows++; visible = true; }
		public void HideBannerView() { visible = false; }
		public void DestroyBannerView() { visible = false; loaded = false; }

		// A full-screen ad is used up once shown.
		public void ShowInterstitial()
		{
			if (!loaded) return;
			loaded = false;
			shows++;
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
		}

		public void DestroyInterstitial() { loaded = false; }
	}
}
