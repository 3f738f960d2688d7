using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common {
  // Native interface for ad objects.
  public interface ICustomNativeTemplateClient {
    // CustomNative ad methods

    // Getter to read the templateId string for the custom format.
    string GetTemplateId();

    // Image asset keys
    byte[] GetImageByteArray(string key);

    // Available assets keys
    List<string> GetAvailableAssetNames();

    /// String asset keys
    string GetText(string key);

    // Used to indicate that the touch event for the specified asset should be
    // handled by the SDK.
    void PerformClick(string assetName);

    // Used to indicate that this nativeAd has been shown to the user, and ensures
    // that impressions are correctly counted.
    void RecordImpression();
  }
}
