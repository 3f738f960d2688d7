/*
 * Contract for a native express ad client. It works like the banner client: the view is created at
 * a preset position or at coordinates with a size and unit id, an AdRequest is loaded, and the
 * view is shown, hidden or destroyed. The same five events report load success or failure, an
 * overlay opening or closing, and leaving the app.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common {
  public interface INativeExpressAdClient {
    // Native express ad events.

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

    // Create a native express ad view with the specified position.
    void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
      AdPosition position);

    // Create a native express ad view at the specified coordinate.
    void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
      int x, int y);

    // Loads a native express ad.
    void LoadAd(AdRequest request);

    // Show the native express ad view on the screen.
    void ShowNativeExpressAdView();

    // Hide the native express ad view from the screen.
    void HideNativeExpressAdView();

    // Destroy the native express ad view.
    void DestroyNativeExpressAdView();
  }
}
