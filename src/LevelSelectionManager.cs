/*
 * Drives the level buttons for the selected animal. Each button is numbered by its name and is
 * interactable only when the key "<animal>_Level_<num>" holds 1, a key GameManagerS sets for the
 * next level after a win. Pressing a button saves the level under LevelLoaded, which
 * GameManagerS.Start reads. It then shows a loading spinner and an ad before loading GamePlay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class LevelSelectionManager : MonoBehaviour
{

    public int num;

    Button myButton;
    public GameObject LoadingPanel;
    public AudioSource btnclick;
    public GameObject loading;
    void Awake()
    {
        if (gameObject.GetComponent<Button>())
        {
            myButton = GetComponent<Button>();
            num = int.Parse(myButton.name);
        }
  
    }

    void OnEnable()
    {
        GoogleMobileAdsDemoScript.instance.RequestInterstitial();
        // Level 1 is unlocked each time the panel is enabled, before the check below, so button 1
        // of any animal is always usable.
        PlayerPrefs.SetInt(PlayerPrefs.GetString("SelectAnimal") + "_Level_1", 1);
        if (myButton)
        {
            if (PlayerPrefs.GetInt(PlayerPrefs.GetString("SelectAnimal") + "_Level_" + num) == 1)
            {
                myButton.interactable = true;
                Debug.Log("button ");
            }
            else
            {
                myButton.interactable = false;
            }
        }
    }

    void Update()
    {

    }

    public void playSound()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            btnclick.Play();
        }
    }

    public void BtnControl(int level)
    {
        playSound();
        StartCoroutine(LoadPannel());
        // The level is stored twice: under a key with the animal name appended, and under the
        // plain LevelLoaded key that GameManagerS.Start uses.
        PlayerPrefs.SetInt("LevelLoaded" + PlayerPrefs.GetString("SelectAnimal"), level);
        PlayerPrefs.SetInt("LevelLoaded", level);
    }

    /// <summary>
    /// Shows the spinner for 2 seconds, shows an interstitial, then after another 0.5 seconds swaps
    /// the spinner for the loading panel and loads GamePlay.
    /// </summary>
    IEnumerator LoadPannel()
    {
        loading.SetActive(true);
        yield return new WaitForSeconds(2);
        GoogleMobileAdsDemoScript.instance.ShowInterstitial();
        yield return new WaitForSeconds(0.5f);
        LoadingPanel.SetActive(true);
        loading.SetActive(false);
        Application.LoadLevel("GamePlay");
    }

    public void BtnBack(string btnback)
    {
        playSound();
	// Any string other than back only plays the click.
	if (btnback == "back")
		{
			Application.LoadLevel("LiveMainMenu");
		}
	}
}
