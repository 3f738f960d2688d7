/*
 * Contract for a full-screen interstitial ad client. It creates the ad for a unit id, loads an
 * AdRequest, checks IsLoaded, shows and destroys the ad, and reports loading, display, closing and
 * leaving the app through the events.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common {
  public interface IInterstitialClient {
    // Interstitial events

    // Called when an ad request has successfully loaded.
    event EventHandler<EventArgs> OnAdLoaded;

    // Called when an ad request failed to load.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // Called when the ad is displayed.
    event EventHandler<EventArgs> OnAdOpening;

    // Called when the ad is closed.
    event EventHandler<EventArgs> OnAdClosed;

    // Called when the ad click caused the user to leave the application.
    event EventHandler<EventArgs> OnAdLeavingApplication;

    // Creates an interstitial object.
    void CreateInterstitialAd(string adUnitId);

    // Loads an interstitial ad.
    void LoadAd(AdRequest request);

    /// <summary>
    /// Reports whether a loaded ad is ready to be shown.
    /// </summary>
    bool IsLoaded();

    // Shows the interstitial ad.
    void ShowInterstitial();

    // Destroys the interstitial ad.
    void DestroyInterstitial();
  }
}
