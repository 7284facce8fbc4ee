using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Holds the AdMob interstitial and rewarded video for the scene's other scripts, which reach it
/// through instance.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {
    public static GoogleMobileAdsDemoScript instance;
    // Cleared by the callers before each rewarded video.
    public bool isShown;
    InterstitialAd interstitial;

    void Awake()
    {
        instance = this;
    }

    public void RequestInterstitial()
    {
        interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    // Shows the interstitial only once it has loaded.
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void RequestRewardBasedVideo()
    {
        RewardBasedVideoAd.Instance.LoadAd(new AdRequest.Builder().Build(), "YOUR_ADMOB_REWARDED_VIDEO_ID");
    }
}
