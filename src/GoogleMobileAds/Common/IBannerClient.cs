/*
 * Platform-neutral contract for a banner ad client. A view is created at a preset AdPosition or at
 * x, y coordinates with a given AdSize and unit id. An AdRequest is then loaded into it, and the
 * view is shown, hidden or destroyed. Load results, overlays and leaving the app are reported
 * through the five events.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common {
  public interface IBannerClient {
    // Banner events

    // Called when an ad request has successfully loaded.
    event EventHandler<EventArgs> OnAdLoaded;

    // Called when an ad request failed to load.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // Called when an ad opens an overlay that covers the screen.
    event EventHandler<EventArgs> OnAdOpening;

    // Called when the user returns to the application after an ad has opened an
    // overlay and then closed it.
    event EventHandler<EventArgs> OnAdClosed;

    // Called when an ad leaves the application (e.g., to go to the browser).
    event EventHandler<EventArgs> OnAdLeavingApplication;

    // Create a banner of the given size with the specified position.
    void CreateBannerView(string adUnitId, AdSize adSize,
        AdPosition position);

    // Create a banner of the given size at the specified (x,y) coordinates.
    void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

    // Loads an ad on the banner view.
    void LoadAd(AdRequest request);

    // Show the banner view on the screen.
    void ShowBannerView();

    // Hide the banner view from the screen.
    void HideBannerView();

    // Destroy the banner view.
    void DestroyBannerView();
  }
}
