/*
 * Ad loader contract. LoadAd takes an AdRequest, and the result comes back through either the
 * failure event or the custom native template loaded event.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  // Ad loader interface.
  public interface IAdLoaderClient {
    // Native ad loader events.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

    void LoadAd(AdRequest request);
  }
}
