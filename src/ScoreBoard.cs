/*
 * Shows end-of-level earnings and offers a rewarded video. When the object is enabled, it adds the
 * saved LevelCash to the saved TotalCash and uses iTween to count the on-screen figure up from
 * zero. iTween calls the handlers named in its hash by string, so those method names must match
 * the strings. Each frame, the video button is shown if either Unity Ads or the Google rewarded
 * video is ready. A finished Unity ad runs adReward, which grants cash once until isShown is
 * cleared.
 */
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ScoreBoard : MonoBehaviour
{
    public Text levelCash; 
    public GameObject watchVideoBtn;
    /// <summary>
    /// The Unity Ads placement used both for the readiness check in Update and for Show in
    /// BtnVideoClick.
    /// </summary>
    public string placementID = "rewardedVideo";

    float totalcash, levelcash;

    float hitbody, hithead;

    private RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Guards adReward so that a reward is paid only once; it is cleared on enable and on each
    /// video click.
    /// </summary>
    private bool isShown;

    public AudioClip countSound;  

    void OnEnable()
    {
        isShown = false;
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false ); 
        DisplayResults();
    }

    public void Update()
    {
        // Unity Ads is checked first, which is the same order BtnVideoClick uses to pick a
        // network.
        if (Advertisement.IsReady(placementID))
        {
            watchVideoBtn.SetActive(true);
        }
        else if (rewardBasedVideo.IsLoaded())
        {
            watchVideoBtn.SetActive(true);
        }
        else
        {
            watchVideoBtn.SetActive(false);
        }
    }

    public void DisplayResults()
    {
        // Each call adds LevelCash to TotalCash again, so it should run once per result. For
        // example, LevelCash 250 and TotalCash 1000 leave TotalCash at 1250 and the label counting
        // from 0 to 250.
        levelcash = PlayerPrefs.GetFloat("LevelCash");
        PlayerPrefs.SetFloat("TotalCash", PlayerPrefs.GetFloat("TotalCash")+levelcash);
        levelCash.text = "0";
        // After a 1.5 s delay the value eases from 0 to levelcash over 1 s, and iTween calls
        // changeCoinText on every update.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", levelcash, "time", 1f, "easetype", iTween.EaseType.easeInOutCubic, "onupdate", "changeCoinText", "delay", 1.5f, "oncomplete", "TimeScaleZero"));


    }
    void changeCoinText(float newValue)
    {
        // Floor drops the fraction of the eased value, so 249.7 shows as 249. The count sound
        // plays only once the value passes 1 and sound is on, and it needs an AudioSource on this
        // object.
        levelCash.text = string.Empty + Mathf.Floor(newValue);

        if (PlayerPrefs.GetInt("sound") == 1 && newValue > 1)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(countSound);
        }
    }


    void startHitBodyCount()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", hitbody, "time", 0.2f, "easetype", iTween.EaseType.easeInOutCubic, "onupdate", "changeHitBodyText", "delay", 0.0f, "oncomplete", "TimeScaleZero"));
    }
    void changeHitBodyText(float newValue)
    {

        if (PlayerPrefs.GetInt("sound") == 1 && newValue > 1)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(countSound);
        }
    }
    void startHitHeadCount()
    {
        // Starts after a 1.2 s delay and chains into startTotalCashCount when it completes.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", hithead, "time", 0.2f, "easetype", iTween.EaseType.easeInOutCubic, "onupdate", "changeHitHeadText", "delay", 1.2f, "oncomplete", "startTotalCashCount"));
    }
    void changeHitHeadText(float newValue)
    {

        if (PlayerPrefs.GetInt("sound") == 1 && newValue > 1)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(countSound);
        }
    }

    void startTotalCashCount()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", totalcash, "time", 1, "easetype", iTween.EaseType.easeInOutCubic, "onupdate", "changeTotalCashText", "delay", 1.0f, "oncomplete", "TimeScaleZero"));
    }

    void changeTotalCashText(float newValue)
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(countSound);
        }
    }



    void TimeScaleZero()
    {
    }

    



    public void BtnVideoClick()
    {
        // The reward flags are cleared before showing, so the next completed video can pay out
        // again.
        PlayerPrefs.SetInt("CashRewarded", 0);
        GoogleMobileAdsDemoScript.instance.isShown = false;
        isShown = false;
        PlayerPrefs.SetInt("CashRewarded", 0);

        if (Advertisement.IsReady(placementID))
        {
           
            Advertisement.Show( placementID, new ShowOptions { resultCallback = HandleShowResult });
        }
        else if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }

    }

    public void CallRewardAds()
    {
        StartCoroutine(adReward());
    }
   

    public IEnumerator adReward()
    {
        if (!isShown)
        {
            watchVideoBtn.SetActive(false);
            // Adds 5000 straight to the saved total; the levelCash label is not changed.
            PlayerPrefs.SetFloat("TotalCash", PlayerPrefs.GetFloat("TotalCash") + 5000);
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            
               isShown = true;
            yield return new WaitForSeconds(0.2f);
        }
    }


    private void HandleShowResult(ShowResult result)
    {
        // Only Finished grants the reward; skipped or failed ads are just logged.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                StartCoroutine(adReward());
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
