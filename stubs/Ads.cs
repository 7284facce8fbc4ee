// Stand-ins for the ad services the game calls: Unity Ads (UnityEngine.Advertisements), Heyzap and
// Google Mobile Ads (GoogleMobileAds.Api). Not the real SDKs: nothing is fetched, shown or sent.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized;

        /// <summary>What a shown video reports to its callback; a test may set Skipped or Failed.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode = false) { isInitialized = true; }

        public static bool IsReady(string placementId = null) { return isInitialized; }

        public static void Show(string placementId = null, ShowOptions options = null)
        {
            // Calls back at once with result, where Unity Ads calls back after the video ends.
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
    }
}

namespace Heyzap
{
    public class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) { }
    }

    public class HZVideoAd
    {
        public static void Fetch() { }
        public static bool IsAvailable() { return false; }
        public static void Show() { }
    }

    public class HZInterstitialAd
    {
        public static void Fetch() { }
        public static bool IsAvailable() { return false; }
        public static void Show() { }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { }
        /// <summary>
        /// Always false here; in Google Mobile Ads it turns true once LoadAd has loaded an ad.
        /// </summary>
        public bool IsLoaded() { return false; }
        public void Show() { }
    }

    public class RewardBasedVideoAd
    {
        static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();
        public static RewardBasedVideoAd Instance { get { return instance; } }
        public void LoadAd(AdRequest request, string adUnitId) { }
        public bool IsLoaded() { return false; }
        public void Show() { }
    }
}
