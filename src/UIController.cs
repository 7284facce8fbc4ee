/*
 * Handles menu buttons, sound settings and ads across the main menu and gameplay scenes. Awake
 * grants a first-run bonus and syncs the music toggle and player with the saved "sound" flag,
 * which both toggle handlers also write. BtnControl decides what a button name means by which menu
 * object exists in the scene. It asks the GameManager object to load or unload menus through
 * SendMessage and sets Time.timeScale to freeze or resume play. Before some scene changes, it
 * shows the first ready ad from Unity Ads, then the Heyzap video, then the Heyzap interstitial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UIController : MonoBehaviour {
	

	public Toggle Tmusic;
	public AudioSource Musix;
	public Toggle Sounds;
	public AudioSource btnSound;

	public GameObject MainCamera;
	
	void Awake()
	{
        Advertisement.Initialize ("YOUR_UNITY_ADS_MENU_GAME_ID", false);
        // first_time reads 0 until it is set, so the 5000 cash bonus and the sound-on default
        // apply only on the first launch.
        if (PlayerPrefs.GetInt("first_time") == 0)
        {
            PlayerPrefs.SetFloat("TotalCash", PlayerPrefs.GetFloat("TotalCash")+5000);
            PlayerPrefs.SetInt("sound",1);
                PlayerPrefs.SetInt("first_time", 1);
         
           
        }

        CheckSoundToggle();
        if (PlayerPrefs.GetInt ("sound") == 1) {
			Tmusic.isOn = true;
			Musix.Play();
		} else {
			Tmusic.isOn = false;   
			Musix.Stop();
		}
		
	}

  


    void CheckSoundToggle()
	{
		if (PlayerPrefs.GetInt ("sound") == 1) {

			// The Sounds toggle is only touched while scene index 0 is loaded.
			if (Application.loadedLevel == 0) {
				Sounds.isOn = true;
			}
		} else {

			if (Application.loadedLevel == 0) {
				Sounds.isOn = false;

            }
		}
	}
	
	public void BtnControl (string btnName)
	{
   
        // This check stands apart from the chain below, so after a pause-menu button runs, the
        // GameOver, LevelUp and final branches are still tested.
        if (GameObject.Find("PauseMenu")) {
            if (btnName == "Resume")
            {
                GoogleMobileAdsDemoScript.instance.RequestInterstitial();
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }

                GameObject.Find("GameManager").SendMessage("UnLoadMenu", 1);
                // Resume undoes the zero timeScale that Pause set when it opened the menu.
                Time.timeScale = 1;
               
            }
           
            else if (btnName == "Retry")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                // UnLoadMenu receives 1 from the pause-menu branch, 2 from the game-over branch
                // and 3 from the level-up branch.
                GameObject.Find("GameManager").SendMessage("UnLoadMenu", 1);
                Application.LoadLevelAsync(Application.loadedLevel);
               
            } else if (btnName == "Main")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                Time.timeScale = 1;
                GameObject.Find("GameManager").SendMessage("UnLoadMenu", 1);
                Application.LoadLevelAsync(0);
             
                
            }
        }

        if (GameObject.Find("GameOver")) {
            if (btnName == "Retry"){
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                if (Advertisement.IsReady()) {
                    Advertisement.Show ();
                } else if (Heyzap.HZVideoAd.IsAvailable()) {
                    Heyzap.HZVideoAd.Show();
                } else if (Heyzap.HZInterstitialAd.IsAvailable()) {
                    Heyzap.HZInterstitialAd.Show();
                }
                GameObject.Find ("GameManager").SendMessage ("UnLoadMenu", 2);
                Application.LoadLevel (Application.loadedLevel);
            } else if (btnName == "Main") {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
				Application.LoadLevel ("LiveMainMenu");
			}
        } else if (GameObject.Find("LevelUp"))
        {
            Debug.Log("Level complete");
            if (btnName == "Next")
            {
                // A saved Levelup of 7 returns to scene 0 instead of advancing.
                if (PlayerPrefs.GetInt("Levelup") == 7)
                {
                    Application.LoadLevel(0);
                }
                else
                {
                    if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                    }
                    else if (Heyzap.HZVideoAd.IsAvailable())
                    {
                        Heyzap.HZVideoAd.Show();
                    }
                    else if (Heyzap.HZInterstitialAd.IsAvailable())
                    {
                        Heyzap.HZInterstitialAd.Show();
                    }
                    GameObject.Find ("GameManager").SendMessage("UnLoadMenu", 3);
                    // The saved LevelLoaded counter goes up by one each time Next advances, so 3
                    // becomes 4, before GamePlay loads.
                    PlayerPrefs.SetInt("LevelLoaded", PlayerPrefs.GetInt("LevelLoaded") + 1);
                    Debug.Log("levelSelection" + (PlayerPrefs.GetInt("Levelup") + 1));
                    Application.LoadLevel("GamePlay");
                }
            }
            else if(btnName == "Main")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                Debug.Log("main button press");
                Application.LoadLevel("LiveMainMenu");
            }
            else if (btnName == "Retry")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                Time.timeScale = 1;
                GameObject.Find("GameManager").SendMessage("UnLoadMenu", 3);
                Application.LoadLevelAsync(Application.loadedLevel);

            }
        } else {
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                btnSound.Play();
            }

            if (btnName == "Pause") {
                // full screen commercial here
                if (Advertisement.IsReady()) {
                    Advertisement.Show ();
                } else if (Heyzap.HZVideoAd.IsAvailable()) {
                    Heyzap.HZVideoAd.Show();
                } else if (Heyzap.HZInterstitialAd.IsAvailable()) {
                    Heyzap.HZInterstitialAd.Show();
                }
                else
                {
                    // The Google interstitial is tried only when none of the other three is ready,
                    // and a new one is requested right after.
                    GoogleMobileAdsDemoScript.instance.ShowInterstitial();
                    GoogleMobileAdsDemoScript.instance.RequestInterstitial();
                }
                    // If a menu is already open, the pause is not applied again, although the ad
                    // above has already been shown.
                    if (GameObject.Find("PauseMenu") || GameObject.Find("LevelUp") || GameObject.Find("GameOver")) {
					return;
				}

				GameObject.Find("GameManager").SendMessage("LoadMenu", 1);
				// timeScale 0 freezes gameplay until Resume, Main or Start sets it back to 1.
				Time.timeScale = 0;
			}
		}

		
	}
	
	public void ToggleMusic()
	{

		// Turning music on only saves the flag; playback is not restarted here, unlike in
		// ToggleSound.
		if (Tmusic.isOn) {
			PlayerPrefs.SetInt("sound",1);
		} else {
			PlayerPrefs.SetInt("sound",0);
			Musix.Pause();
		}
	}
    public void ToggleSound()
    {

        if (Sounds.isOn)
        {
            PlayerPrefs.SetInt("sound", 1);
            Musix.Play();
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            Musix.Pause();
        }
    }

    void Start()
	{
		// Resets timeScale when a scene starts, since the pause menu's Retry reloads the level
		// without setting it back from 0.
		Time.timeScale = 1;
	}
}
