/*
 * Runs an animal selection screen: a carousel index i walks through Animalss and
 * RequiredCashForAnimals, and the buttons switch between Buy, Select and Selected for the animal
 * at i. Choices persist in PlayerPrefs: TotalCash holds the currency, RobotStatus plus an index
 * marks an owned animal with 1, and Selectanimal holds the chosen index plus one. Change moves
 * every model and updates i, BtnAction reads i to buy, select or leave, and a finished Unity Ads
 * rewarded video adds 5000 cash through HandleShowResult and adReward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Heyzap;
using GoogleMobileAds.Api;

public class ChangeTexture : MonoBehaviour
{
    RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Carousel position from 0 to Animalss.Length - 1; Start sets it to 0 and Change wraps it at
    /// both ends.
    /// </summary>
    int i;
    /// <summary>
    /// Price per carousel slot, indexed by i, so it needs at least as many entries as Animalss.
    /// </summary>
    public int[] RequiredCashForAnimals;
    public GameObject Right, Left, Select, Buy, Selected;
    public GameObject RequiredCashImage;
    public GameObject WatchVideoBtn;
    public GameObject PlayBtn;
    public GameObject SorryDialog;

    public Text CongoTxt;
    public Text TotalCash;

    /// <summary>
    /// Static, so one value is shared by every instance; Start and the Buy branch reload it from
    /// PlayerPrefs.
    /// </summary>
    public static float totalCash;
    public Text RequiredCash;
    public Text NoteText;
    public AudioSource btnClickSound;
    public AudioSource BGS;

    public bool isReady ;

    public ControlMovement[] Animalss;

    public string placementID = "rewardedVideo";
    // Use this for initialization
    void Start()
    {
       
        PlayerPrefs.SetInt("CashRewarded", 0);
        GoogleMobileAdsDemoScript.instance.isShown = false;

        rewardBasedVideo = RewardBasedVideoAd.Instance;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

        //For Heyzap
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

        GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideo();

        // GetInt returns 0 for a missing key, so on a first run the first animal is chosen, stored
        // as 1.
        if (PlayerPrefs.GetInt("Selectanimal") == 0)
        {
            PlayerPrefs.SetInt("Selectanimal", 1);
        }
        // WaitForSeconds uses scaled time, so the button and reward coroutines here would not
        // resume if timeScale stayed at 0.
        Time.timeScale = 1;
        isReady = false;
        // Music and click sounds play only when the sound key is exactly 1; a missing key reads as
        // 0 and stays silent.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            BGS.Play();

        }
        // Slot 0 is marked owned on every start, so the first animal never shows a price.
        PlayerPrefs.SetInt("RobotStatus0", 1);
        placementID = "rewardedVideo";
        Debug.Log(Animalss.Length + string.Empty);
        totalCash = PlayerPrefs.GetFloat("TotalCash",0);
        TotalCash.text = totalCash + string.Empty;
        // The carousel always opens on slot 0, so Selected shows here only when slot 0 is the
        // stored choice; any other choice shows Select.
        if (PlayerPrefs.GetInt("Selectanimal") == 1)
        {
            Select.SetActive(false);
            Selected.SetActive(true);
            PlayBtn.SetActive(true);
        }
        else
        {
            Select.SetActive(true);
            Selected.SetActive(false);
            PlayBtn.SetActive(false);
        }
        RequiredCash.text = 0 + string.Empty;

        Buy.SetActive(false);
        RequiredCashImage.SetActive(false);

        i = 0;

        HZVideoAd.Fetch();
        HZInterstitialAd.Fetch();

    }

    void Update()
    {
        // Read from PlayerPrefs each frame rather than the static field, so any change to the
        // stored cash shows here.
        TotalCash.text = PlayerPrefs.GetFloat("TotalCash") +string.Empty;

        // The watch button is visible while either the Unity Ads rewarded placement or the Google
        // rewarded video is ready, the same two sources BtnVideoClick tries in the same order.
        if (Advertisement.IsReady(placementID))
        {
            WatchVideoBtn.SetActive(true);

        }
        else if (rewardBasedVideo.IsLoaded() )
        {
            WatchVideoBtn.SetActive(true);
        }
      

        else
        {
            WatchVideoBtn.SetActive(false);
        }

    }



    /// <summary>
    /// Any name other than left or right leaves i and the models alone and only refreshes the
    /// buttons.
    /// </summary>
    public void Change(string name)
    {
        if (name == "left")
        {
            // Left stays inactive for three seconds while Right is forced active, so the same
            // arrow cannot be pressed again before then.
            StartCoroutine(Waitleft());

            ButtonClick();
            // Left moves every model forward along its waypoints while i steps back; with 6
            // animals, i = 0 wraps to 5, and right takes 5 back to 0.
            for (int j = 0; j < Animalss.Length; j++)
            {
                Animalss[j].MoveFwd();
            }
            if (i == 0)
            {
                i = Animalss.Length  - 1;
            }
            else
            {
                i--;
            }



        }
        else if (name == "right")
        {
            StartCoroutine(WaitRight());
            ButtonClick();
            for (int j = 0; j < Animalss.Length; j++)
            {
                Animalss[j].MoveBack();
            }
            if (i == Animalss.Length - 1)
            {
                i = 0;
            }
            else
            {
                i++;
            }


        }
        // An unowned slot shows Buy and its price; an owned one shows Select.
        if (PlayerPrefs.GetInt("RobotStatus" + i) == 0)
        {
            Buy.SetActive(true);
            Select.SetActive(false);
            Selected.SetActive(false);
            RequiredCashImage.SetActive(true);
            PlayBtn.SetActive(false);
            RequiredCash.text = RequiredCashForAnimals[i] + string.Empty;

        }
        else
        {
            Buy.SetActive(false);
            Select.SetActive(true);
            Selected.SetActive(false);
            RequiredCashImage.SetActive(false);
            PlayBtn.SetActive(false);
        }
        // Checked last so the stored choice, one higher than i, overrides both states;
        // Selectanimal 3 marks slot 2 as Selected with Play shown.
        if (i == PlayerPrefs.GetInt("Selectanimal") - 1)
        {
            Buy.SetActive(false);
            Select.SetActive(false);
            Selected.SetActive(true);
            PlayBtn.SetActive(true);
        }

        Debug.Log(i + "AnimalNumber");


    }
    IEnumerator WaitRight()
    {
        Left.SetActive(true);
        Right.SetActive(false);
        yield return new WaitForSeconds(3.0f);
        Right.SetActive(true);


    }
    IEnumerator Waitleft()
    {
        Right.SetActive(true);
        Left.SetActive(false);

        yield return new WaitForSeconds(3.0f);
        Left.SetActive(true);

    }

    public void BtnAction(string btnName)
    {
        if (btnName == "Select")
        {
            ButtonClick();
            // Stored as i + 1; 0 is the unset value that Start replaces with 1.
            PlayerPrefs.SetInt("Selectanimal", i + 1);
            Buy.SetActive(false);
            Select.SetActive(false);
            Selected.SetActive(true);
            PlayBtn.SetActive(true);
            // Maps the 1-based choice to a name and a currentAnimal number that do not follow
            // carousel order: 1 bear 0, 2 stags 3, 3 wolf 1, 4 lion 5, 5 boar 2, 6 fox 4. Any
            // other value leaves both keys unchanged.
            if (PlayerPrefs.GetInt("Selectanimal") == 1)
            {
                PlayerPrefs.SetString("SelectAnimal", "bear");
                PlayerPrefs.SetInt("currentAnimal", 0);

            }
            else if (PlayerPrefs.GetInt("Selectanimal") == 2)
            {
                PlayerPrefs.SetString("SelectAnimal", "stags");
                PlayerPrefs.SetInt("currentAnimal", 3);


            }
            else if (PlayerPrefs.GetInt("Selectanimal") == 3)
            {
                PlayerPrefs.SetString("SelectAnimal", "wolf");
                PlayerPrefs.SetInt("currentAnimal", 1);

            }
            else if (PlayerPrefs.GetInt("Selectanimal") == 4)
            {
                PlayerPrefs.SetString("SelectAnimal", "lion");
                PlayerPrefs.SetInt("currentAnimal", 5);

            }
            else if (PlayerPrefs.GetInt("Selectanimal") == 5)
            {
                PlayerPrefs.SetString("SelectAnimal", "boar");
                PlayerPrefs.SetInt("currentAnimal", 2);

            }
            else if (PlayerPrefs.GetInt("Selectanimal") == 6)
            {
                PlayerPrefs.SetString("SelectAnimal", "fox");
                PlayerPrefs.SetInt("currentAnimal", 4);

            }

        }

        else if (btnName == "Buy")
        {
            ButtonClick();
            totalCash = PlayerPrefs.GetFloat("TotalCash");
            // Equal cash is enough: 5000 buys a 5000 animal and leaves 0. Buying marks the slot
            // owned and offers Select but does not choose it.
            if (totalCash >= RequiredCashForAnimals[i])
            {
                PlayerPrefs.SetFloat("TotalCash", PlayerPrefs.GetFloat("TotalCash") - RequiredCashForAnimals[i]);
                TotalCash.text = PlayerPrefs.GetFloat("TotalCash") + string.Empty;

                PlayerPrefs.SetInt("RobotStatus" + i, 1);
                Buy.SetActive(false);
                Select.SetActive(true);

            }
            else
            {

                // The dialog stays up until SorryBack hides it.
                StartCoroutine(ErrorMessageWait());
            }


        }
        else if (btnName == "back")
        {
            ButtonClick();
            SceneManager.LoadScene("LiveMainMenu");
        }

        else if (btnName == "proceed")
        {
            ButtonClick();
            // Repeats the Select mapping from the stored choice, so both keys are written even
            // when Select was not pressed this visit, as with the default choice 1 giving bear.
            if (PlayerPrefs.GetInt("Selectanimal") == 1)
            {
                PlayerPrefs.SetString("SelectAnimal", "bear");
                PlayerPrefs.SetInt("currentAnimal", 0);

            }
            else if (PlayerPrefs.GetInt("Selectanimal") == 2)
            {
                PlayerPrefs.SetString("SelectAnimal", "stags");
                PlayerPrefs.SetInt("currentAnimal", 3);


            }
            else if (PlayerPrefs.GetInt("Selectanimal") == 3)
            {
                PlayerPrefs.SetString("SelectAnimal", "wolf");
                PlayerPrefs.SetInt("currentAnimal", 1);

            }
            else if (PlayerPrefs.GetInt("Selectanimal") == 4)
            {
                PlayerPrefs.SetString("SelectAnimal", "lion");
                PlayerPrefs.SetInt("currentAnimal", 5);

            }
            else if (PlayerPrefs.GetInt("Selectanimal") == 5)
            {
                PlayerPrefs.SetString("SelectAnimal", "boar");
                PlayerPrefs.SetInt("currentAnimal", 2);

            }
            else if (PlayerPrefs.GetInt("Selectanimal") == 6)
            {
                PlayerPrefs.SetString("SelectAnimal", "fox");
                PlayerPrefs.SetInt("currentAnimal", 4);

            }


            //Show Ad
            if (Advertisement.IsReady())
            {

                Advertisement.Show();
            }
            else if (HZVideoAd.IsAvailable())
            {
                HZVideoAd.Show();
            }
            else if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Show();

            }
            // Loads right after starting at most one ad, tried as the Unity Ads default placement,
            // then Heyzap video, then Heyzap interstitial; with none ready it just loads.
            SceneManager.LoadScene("LevelSelection");

        }
    }

    public void BtnVideoClick()
    {
        
        GoogleMobileAdsDemoScript.instance.isShown = false;
        ButtonClick();
        PlayerPrefs.SetInt("CashRewarded", 0);
        if (Advertisement.IsReady(placementID))
        {
            // Only the Unity Ads path gets a result callback; the Google video is shown with no
            // handler attached in this class.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(placementID, options);

        }

    else if (rewardBasedVideo.IsLoaded())
        {

            rewardBasedVideo.Show();
        }
    }
    public IEnumerator adReward()
    {


        // Hidden at once, but Update sets it again every frame from ad readiness.
        WatchVideoBtn.SetActive(false);

        // Adds a fixed 5000 to the stored cash, so 1200 becomes 6200.
        PlayerPrefs.SetFloat("TotalCash", PlayerPrefs.GetFloat("TotalCash") + 5000);
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

        TotalCash.text = PlayerPrefs.GetFloat("TotalCash") + string.Empty;
        CongoTxt.enabled = true;
        CongoTxt.text = "Congratulations!! You've got 5000 Points";

        // After two seconds only the text is cleared; CongoTxt stays enabled.
        yield return new WaitForSeconds(2.0f);
        CongoTxt.text = string.Empty;

    }

    //For unity ads
    private void HandleShowResult(ShowResult result)
    {
        // Only Finished grants the reward; Skipped and Failed are just logged.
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

    public void SorryBack()
    {
        ButtonClick();
        SorryDialog.SetActive(false);

    }
    IEnumerator ErrorMessageWait()
    {
        SorryDialog.SetActive(true);

        yield return new WaitForSeconds(1.0f);



    }

    public void ButtonClick()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            btnClickSound.Play();

        }
      

    }




}
