using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // The mobile ads client interface.
    public interface IMobileAdsClient
    {
        // Initialize the Google Mobile Ads SDK.
        void Initialize(string appId);
    }
}
