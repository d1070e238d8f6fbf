// Stand-ins for two ad services, not rebuilt: Unity Ads (UnityEngine.Advertisements) and the Google Mobile
// Ads API (GoogleMobileAds.Api). They show nothing and log what would be shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
            Debug.Log("Unity Ads initialized: " + gameId);
        }

        // A video is ready once the service is initialised.
        public static bool IsReady()
        {
            return isInitialized;
        }

        public static void Show()
        {
            Debug.Log("Unity Ads video shown");
        }
    }
}

namespace GoogleMobileAds.Api
{
    using UnityEngine;

    public class BannerView
    {
        private readonly string adUnitId;

        public BannerView(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void Show()
        {
            Debug.Log("AdMob banner shown: " + adUnitId);
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void Show()
        {
            Debug.Log("AdMob interstitial shown: " + adUnitId);
        }
    }
}
