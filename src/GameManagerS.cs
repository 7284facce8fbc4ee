/*
 * Runs one hunting round. Start reads the chosen level and animal from PlayerPrefs, sets the
 * clock, kill target and cash reward, activates the matching enemy objects and places the player.
 * Update counts the clock down and ends the round once: a loss when time runs out or
 * CalculatePlayerHealth drives health to zero, or a win when targetCounter reaches the target.
 * Both endings wait, store a cash value, show an ad and open a panel from menues through LoadMenu.
 * A second path keyed on Levelup counts enemies in EnemyCount, may raise the saved Level and
 * pauses on a menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using UnityEngine.Advertisements;

public class GameManagerS : MonoBehaviour {
    public bool ishit;
    public Text target;
    public Text timer;
    public Text hint;
    public string animalName;
    float gameTime;
    float gameTarget;
    float levelTime;
    /// <summary>
    /// Count compared against gameTarget; Update fires the win as soon as the two are equal.
    /// </summary>
    public int targetCounter;
    /// <summary>
    /// Inclusive first and last indices into the selected animal's level array that Start
    /// activates; with startPoint 2 and endPoint 7, six objects (2 through 7) are turned on.
    /// </summary>
    int startPoint=0;
    int endPoint=0;
    /// <summary>
    /// Set by CalculatePlayerHealth when health reaches zero; Update treats it as a loss trigger
    /// alongside the clock running out.
    /// </summary>
    public bool isAttack;
    /// <summary>
    /// Set once the round ends either way, and it stops both end branches in Update from running
    /// again.
    /// </summary>
    public bool isGameOver;
    public bool isLevelComplete;
    public AudioSource bearAttckSound;
    public AudioSource boarAttckSound;
    public AudioSource wolfAttckSound;
    public AudioSource stagAttckSound;
    public AudioSource foxAttckSound;
    public AudioSource lionAttckSound;
    public Image hit;
    public Text myTime;
    int TotalEnemy;
    public int EnemyCounter;
    public Slider PlayerHealth;
    public Slider EnemyHealth;
    public AudioClip player_die;
    public GameObject player;
    public Text player_health;
    public Text Enemy_health;
    public Text Total_Enemy;
    public GameObject[] BearLevel;
    public GameObject[] BoarLevel;
    public GameObject[] FoxLevel;
    public GameObject[] LionLevel;
    public GameObject[] StagsLevel;
    public GameObject[] wolfLevel;
    public GameObject[] PlayerPoints;
    
    bool is_die;
    public GameObject player_position_blood;
    public GameObject blood_prefab;
    bool is_blood;
    public GameObject Actionpreset;
    public static int adshow;

    int levelCash;
    public Text levelCashText;
    string timerText = string.Empty;
    /// <summary>
    /// Static, so its value outlives a scene load until Start sets it again; the countdown in
    /// Update runs only while it is true.
    /// </summary>
    public static bool isTimer = false;
    public Text levelCompleteCashText;
    public Text levelFailCashText;
    /// <summary>
    /// Starts at 50 unless set in the Inspector; CalculatePlayerHealth lowers it and playerPosition
    /// uses it as the health slider maximum.
    /// </summary>
    public float health = 50f;
    float milliSeconds;
    /// <summary>
    /// Panels opened by LoadMenu: index 0 after EnemyCount reaches its threshold, 2 after a loss
    /// and 3 after a win.
    /// </summary>
    public GameObject[] menues;
    int target_enemy;
    public Text objectiveText;

    void Awake()
    {
    }

    void Start()
    {
        // Ad services are started and preloaded here, so an interstitial or video can be ready
        // when the round ends.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        GoogleMobileAdsDemoScript.instance.RequestInterstitial();
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZVideoAd.Fetch();
        Heyzap.HZInterstitialAd.Fetch ();
        // Re-arms the static countdown flag, which a previous round's loss leaves false.
        isTimer = true;
        
        player.SetActive(true);
        isGameOver=false;
        isLevelComplete = false;
        // Time scale is global and survives scene loads, so this undoes a 0 left by Menu.
        Time.timeScale = 1;
        targetCounter = 0;
        player_health.text = "100";
        Debug.Log("levelLoAD" + PlayerPrefs.GetInt("LevelLoaded"));
        // Each level sets the clock in seconds, the enemy index range, the target count and the
        // cash reward. A value outside 1 to 8 leaves gameTime at 0 and both indices at 0. Only
        // element 0 is then activated, and unless a pause, complete or fail menu is active, Update
        // ends the round as a timeout on its first frame.
        if (PlayerPrefs.GetInt("LevelLoaded") == 1)
        {
            gameTime = 60;
            startPoint = 0;
            endPoint = 3;
            gameTarget = 2;
            levelCash = 1500;
        }
        else if (PlayerPrefs.GetInt("LevelLoaded") == 2)
        {
            gameTime = 90;
            startPoint = 2;
            endPoint = 7;
            gameTarget = 3;
            levelCash = 2500;
        }
        else if (PlayerPrefs.GetInt("LevelLoaded") == 3)
        {
            gameTime = 120f;
            startPoint = 5;
            endPoint = 10;
            gameTarget = 3;
            levelCash = 3000;
        }
        else if (PlayerPrefs.GetInt("LevelLoaded") == 4)
        {
            gameTime = 150;
            startPoint = 3;
            endPoint = 8;
            gameTarget = 4;
            levelCash = 3500;
        }
        else if (PlayerPrefs.GetInt("LevelLoaded") == 5)
        {
            gameTime = 150;
            startPoint = 6;
            endPoint = 12;
            gameTarget = 4;
            levelCash = 4000;
        }
        else if (PlayerPrefs.GetInt("LevelLoaded") == 6)
        {
            gameTime = 180;
            startPoint = 3;
            endPoint = 11;
            gameTarget = 5;
            levelCash = 4500;
        }
        else if (PlayerPrefs.GetInt("LevelLoaded") == 7)
        {
            gameTime = 180;
            startPoint = 5;
            endPoint = 11;
            gameTarget = 5;
            levelCash = 5000;
        }
        else if (PlayerPrefs.GetInt("LevelLoaded") == 8)
        {
            gameTime = 150;
            startPoint = 6;
            endPoint = 13;
            gameTarget = 6;
            levelCash = 6000;
        }
        
        // The animal picks the enemy array and the PlayerPoints spawn index, 0 to 5 in the order
        // bear, wolf, boar, stags, fox, lion. An unmatched name activates nothing and leaves
        // animalName and the player position unchanged.
        if (PlayerPrefs.GetString("SelectAnimal") == "bear")
        {
            animalName = "bear";
            for (int i = startPoint; i <= endPoint; i++)
            {
                BearLevel[i].SetActive(true);
            }
            player.transform.position = PlayerPoints[0].transform.position;
        }
        else if (PlayerPrefs.GetString("SelectAnimal") == "wolf")
        {
            animalName = "wolf";
            for (int i = startPoint; i <= endPoint; i++)
            {
                 wolfLevel[i].SetActive(true);
                }
            player.transform.position = PlayerPoints[1].transform.position;
        }
        else if (PlayerPrefs.GetString("SelectAnimal") == "boar")
        {
            animalName = "boar";
            for (int i = startPoint; i <= endPoint; i++)
            {
                BoarLevel[i].SetActive(true);
            }
            player.transform.position = PlayerPoints[2].transform.position;
        }
        else if (PlayerPrefs.GetString("SelectAnimal") == "stags")
        {
            animalName = "stags";
            for (int i = startPoint; i <= endPoint; i++)
            {
                StagsLevel[i].SetActive(true);
            }
            player.transform.position = PlayerPoints[3].transform.position;
        }
        else if (PlayerPrefs.GetString("SelectAnimal") == "fox")
        {
            animalName = "fox";
            for (int i = startPoint; i <= endPoint; i++)
            {
                FoxLevel[i].SetActive(true);
            }
            player.transform.position = PlayerPoints[4].transform.position;
        }
        else if (PlayerPrefs.GetString("SelectAnimal") == "lion")
        {
            animalName = "lion";
            for (int i = startPoint; i <= endPoint; i++)
            {
                LionLevel[i].SetActive(true);
            }
            player.transform.position = PlayerPoints[5].transform.position;
        }

        // With gameTarget 3 and animal wolf this reads "Hunt 3 wolf ".
        objectiveText.text = "Hunt " + gameTarget + " "+ animalName + " ";
        levelCashText.text = levelCash.ToString();

        target.text = " " + gameTarget.ToString();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameObject.Find("MainMenu") || Application.loadedLevelName == "MainMenu")
            {
                Application.Quit();
            }

        }

        // Rewritten every frame as count over target, for example 2 / 3, replacing the plain
        // target set at the end of Start.
        target.text = targetCounter + " / " + gameTarget;//hit count

        // The countdown runs while the static isTimer is true: Start sets it, and the loss path
        // clears it.
        if (gameTime >= 0 && isTimer == true)
        {
            // Minutes and seconds are taken before this frame's decrement, so gameTime 90.5
            // displays as 01:30. Once gameTime goes negative the block stops and the last text
            // stays on screen.
            int minutes = Mathf.FloorToInt(gameTime / 60f);
            int seconds = Mathf.FloorToInt(gameTime - minutes * 60);
            gameTime -= Time.deltaTime;

            timerText = string.Format("{00:00}:{01:00}", minutes, seconds);
            timer.text = timerText;

            
        }

        // While ishit stays true a new Wait coroutine starts every frame, and the first to finish
        // clears it about 2 seconds after it was set.
        if (ishit ==true)
        {
            StartCoroutine(Wait());
        }


        // Loss branch, taken when the clock is spent or isAttack has been set. GameObject.Find
        // returns only active objects, so only a visible pause, complete or fail menu causes the
        // early return, and that return also skips the win check below.
        if (gameTime <= 0 || (isAttack && isGameOver==false))
        {
            // After a win isGameOver is already true, so a clock that runs out later returns here
            // instead of turning the round into a loss.
            if (GameObject.Find("Pause_Menu") || GameObject.Find("LevelComplete_Menu") || GameObject.Find("LevelFail_Menu") || isGameOver == true)
            {
                return;
            }
            else

                isTimer = false;

                if (isGameOver == true)
                {
                    return;
                }
                else
                {
                    // One call covers both timeout and death; GameOver tells them apart by
                    // checking gameTime.
                    TimerGameOver();
                    isGameOver = true;
                }

           
        }

        // Win branch: targetCounter is compared with the float gameTarget for exact equality. The
        // loss branch runs first and sets isGameOver, so a loss and a win on the same frame
        // resolve as a loss.
        if (targetCounter == gameTarget && isGameOver == false)
        {
            if (GameObject.Find("Pause_Menu") || GameObject.Find("LevelComplete_Menu") || GameObject.Find("LevelFail_Menu") || isLevelComplete == true)
            {
                return;
            }
            else
            if (isGameOver == true)
            {
                return;
            }
            else
                Debug.Log(targetCounter + "targetcounter_");
            Debug.Log(gameTarget + "GameTarget_");
            // Both flags are set in the frame the coroutine starts, so this branch fires only once
            // per round.
            isLevelComplete = true;
            GameComplete();
            isGameOver = true;
        }
        

    }

    /// <summary>
    /// Clears ishit after 2 seconds; Update may start several of these while ishit stays true.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2);
        ishit = false;
    }

    /// <summary>
    /// Same 2-second delay and effect as Wait.
    /// </summary>
    IEnumerator WaitHint()
    {
        yield return new WaitForSeconds(2);
        ishit = false;
    }

    /// <summary>
    /// Opens menu 2 after about 2.2 seconds of scaled time.
    /// </summary>
    IEnumerator WaitGameOver()
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("gameover1");
        yield return new WaitForSeconds(2);
        LoadMenu(2);
    }

    /// <summary>
    /// Saves levelCash under LevelCash, then after 2 seconds unlocks the next level for the
    /// selected animal. With wolf and LevelLoaded 3 it sets wolf_Level_4 to 1, the key
    /// LevelSelectionManager checks to enable button 4. It then shows one ad, using the second
    /// service only when the first is not ready, and opens menu 3 a second later.
    /// </summary>
    IEnumerator WaitLevelComplete()
    {
        PlayerPrefs.SetFloat("LevelCash", levelCash);
        Debug.Log("levelllllll" + PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectAnimal") + "_Level"));
        yield return new WaitForSeconds(2);
        PlayerPrefs.SetInt(PlayerPrefs.GetString("SelectAnimal") + "_Level_" + (PlayerPrefs.GetInt("LevelLoaded") + 1), 1);
        Debug.Log("ccc = " + PlayerPrefs.GetInt(PlayerPrefs.GetString("SelectAnimal") + "_Level_" + (PlayerPrefs.GetInt("LevelLoaded") + 1)));
        if (Advertisement.IsReady())
            Advertisement.Show();
        else
        {
            GoogleMobileAdsDemoScript.instance.ShowInterstitial();
        }
        
        
        yield return new WaitForSeconds(1);
        LoadMenu(3);
        
    }

    /// <summary>
    /// Subtracts hp only while health is still at least 0. With health 50 and two hits of 30 it
    /// goes to 20, then -10. The text then shows 0, and later hits leave health at -10.
    /// </summary>
    public void CalculatePlayerHealth(float hp)
    {
        if (health >= 0)
            health -= hp;
        PlayerHealth.value = health;
        if (health <= 0)
            player_health.text = "0";
        else
            player_health.text = health.ToString();

        // These messages go to the Player object on every call with the same fixed arguments,
        // whatever hp was.
        GameObject.Find("Player").SendMessage("Health", 1);
        GameObject.Find("Player").SendMessage("Health", 30);
        GameObject.FindGameObjectWithTag("Player").SendMessage("PlayerHealath", 30f);
        // The first time health reaches zero, four blood effects spawn once (guarded by is_blood).
        // isAttack is then set, so Update's loss branch starts GameOver on its next pass.
        if (health <= 0 && !isAttack)
        {
            if (isAttack == true) return;
            else
            if (is_blood == false)
            {
                for (int i = 0; i < 4; i++)
                {
                    GameObject.Instantiate(blood_prefab, player_position_blood.transform.position, player.transform.rotation);
                }
                is_blood = true;
            }

            Debug.Log("attack");
            isAttack = true;
            Debug.Log("Player dead");
        }
        
    }

    /// <summary>
    /// Starts the win sequence; Update's flags limit it to one call per round.
    /// </summary>
    public void GameComplete()
    {
        StartCoroutine(WaitLevelComplete());
    }

    public void TimerGameOver()
    {
        StartCoroutine(GameOver());
    }

    /// <summary>
    /// Shared ending for timeout and death, which overwrites LevelCash with 700. is_die is set only
    /// after all the waits, so the single call comes from Update's isGameOver flag, not from this
    /// check.
    /// </summary>
    IEnumerator GameOver()
    {
      
        PlayerPrefs.SetFloat("LevelCash", 700);
        Actionpreset.SetActive(false);
            if (is_die == false)
            {
                // gameTime at or below 0 means the clock ran out, so the death clip plays.
                // Otherwise the player was killed and the selected animal's attack sound plays.
                if (gameTime <= 0)
                {
                    GetComponent<AudioSource>().PlayOneShot(player_die);
                    yield return new WaitForSeconds(0.2F);

                }
                else
                {
                    Debug.Log("Sound");
                    
                    if (PlayerPrefs.GetString("SelectAnimal") == "stags")
                    {
                        animalName = "stags";
                        stagAttckSound.Play();
                    }
                    else if (PlayerPrefs.GetString("SelectAnimal") == "bear")
                    {
                        animalName = "bear";
                        Debug.Log("BearSound");
                        bearAttckSound.Play();
                    }
                    else if (PlayerPrefs.GetString("SelectAnimal") == "boar")
                    {
                        animalName = "boar";
                        boarAttckSound.Play();
                    }
                    else if (PlayerPrefs.GetString("SelectAnimal") == "wolf")
                    {
                        animalName = "wolf";
                        wolfAttckSound.Play();
                    }
                    else if (PlayerPrefs.GetString("SelectAnimal") == "fox")
                    {
                        animalName = "fox";
                        foxAttckSound.Play();
                    }
                    else if (PlayerPrefs.GetString("SelectAnimal") == "lion")
                    {
                        animalName = "lion";
                        lionAttckSound.Play();
                    }
                }

                // After a second it tries up to three ad services in order, using a later one only
                // when the earlier ones have nothing ready. It then opens menu 2 half a second
                // later.
                yield return new WaitForSeconds(1);
                if (Advertisement.IsReady())
                    Advertisement.Show();
                else
                    if (Heyzap.HZVideoAd.IsAvailable())
                {
                    Heyzap.HZVideoAd.Show();
                }
                else
                {
                    GoogleMobileAdsDemoScript.instance.ShowInterstitial();
                }
                yield return new WaitForSeconds(0.5f);
                LoadMenu(2);
                is_die = true;
            }
        }
    

    /// <summary>
    /// Hides Actionpreset and activates the chosen menu together with all of its children.
    /// </summary>
    public void LoadMenu(int index)
    {
        Actionpreset.SetActive(false);
        menues[index].SetActiveRecursively(true);
    }

    /// <summary>
    /// Hides the menu and brings Actionpreset back. Time scale returns to 1 only when no pause,
    /// complete or fail menu is still active, so closing one panel while another stays open keeps
    /// time frozen.
    /// </summary>
    public void UnLoadMenu(int index)
    {
        menues[index].SetActiveRecursively(false);
        if (GameObject.Find("Pause_Menu") || GameObject.Find("LevelComplete_Menu") || GameObject.Find("LevelFail_Menu"))
        {
            Actionpreset.SetActive(true);
            menues[ index].SetActiveRecursively(false);
        }
        else
        {
            Actionpreset.SetActive(true);
            menues[index].SetActiveRecursively(false);
            
            Time.timeScale = 1;
        }
    }
    

    /// <summary>
    /// Adds enemy to the running count, shows it and lowers the enemy slider by the same amount.
    /// Thresholds by Levelup are 5 for 0, 7 for 1 to 3, 10 for 4 to 7 and 13 for 8, the counts
    /// playerPosition sets as the slider maximum. A Levelup outside 0 to 8 never triggers anything.
    /// </summary>
    public void EnemyCount(int enemy)
    {
        EnemyCounter += enemy;
        Enemy_health.text = EnemyCounter.ToString();
        EnemyHealth.value -= enemy;
        Debug.Log("EnemyCounter == " + EnemyCounter);
        if(UnityEngine.PlayerPrefs.GetInt("Levelup") == 0)
        {
            
            // The test is for equality, so the count must land exactly on the threshold. It then
            // resets to 0, Level may advance, and the menu opens 3 seconds later.
            if (EnemyCounter == 5)
            {
                EnemyCounter = 0;
                Debug.Log(UnityEngine.PlayerPrefs.GetInt("Level"));
                PlayerPrefSet();
                Debug.Log(UnityEngine.PlayerPrefs.GetInt("Level"));
                StartCoroutine(Menu());
            }
        }
        else if(UnityEngine.PlayerPrefs.GetInt("Levelup")==1)
        {
            if (EnemyCounter == 7)
            {
                EnemyCounter = 0;
                PlayerPrefSet();
                StartCoroutine(Menu());
            }
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 2)
        {
            if (EnemyCounter == 7)
            {
                EnemyCounter = 0;
                PlayerPrefSet();
                StartCoroutine(Menu());
            }
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 3)
        {
            if (EnemyCounter == 7)
            {
                EnemyCounter = 0;
                PlayerPrefSet();
                StartCoroutine(Menu());
            }
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 4)
        {
            if (EnemyCounter == 10)
            {
                EnemyCounter = 0;
                PlayerPrefSet();
                StartCoroutine(Menu());
            }
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 5)
        {
            if (EnemyCounter == 10)
            {
                EnemyCounter = 0;
                PlayerPrefSet();
                StartCoroutine(Menu());
            }
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 6)
        {
            if (EnemyCounter == 10)
            {
                EnemyCounter = 0;
                PlayerPrefSet();
                StartCoroutine(Menu());
            }
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 7)
        {
            if (EnemyCounter == 10)
            {
                EnemyCounter = 0;
                PlayerPrefSet();
                StartCoroutine(Menu());
            }
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 8)
        {
            if (EnemyCounter == 13)
            {
                EnemyCounter = 0;
                PlayerPrefSet();
                StartCoroutine(Menu());
            }
        }
    }
    /// <summary>
    /// Raises the saved Level by one only when it is exactly two above Levelup. With Level 2 and
    /// Levelup 0, Level becomes 3, so LevelComplete enables buttons numbered below 3. With Level 4
    /// and Levelup 0 nothing changes.
    /// </summary>
    void PlayerPrefSet()
    {
        if (UnityEngine.PlayerPrefs.GetInt("Levelup") < UnityEngine.PlayerPrefs.GetInt("Level"))
        {
            if(UnityEngine.PlayerPrefs.GetInt("Level") - UnityEngine.PlayerPrefs.GetInt("Levelup") == 2)
            UnityEngine.PlayerPrefs.SetInt("Level", UnityEngine.PlayerPrefs.GetInt("Level")+1);
        }
    }
    /// <summary>
    /// Waits 3 seconds of scaled time, and sets timeScale to 0 only after the menu is open;
    /// UnLoadMenu sets it back to 1.
    /// </summary>
    IEnumerator Menu()
    {
        yield return new WaitForSeconds(3);
        LoadMenu(0);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Sets up the Levelup-based round: the enemy total and slider range use the same counts as
    /// EnemyCount. Only Levelup 3, 4 and 5 move the player, to PlayerPoints 3, 4 and 5. The health
    /// slider takes its maximum from the current health.
    /// </summary>
    public void playerPosition()
    {
        player.SetActive(true);
        // The Levelup 0 case is a separate if, but the values are distinct, so at most one block
        // runs.
        if(UnityEngine.PlayerPrefs.GetInt("Levelup") == 0)
        {
            target_enemy = 5;
            Total_Enemy.text = target_enemy.ToString();
            EnemyHealth.maxValue = target_enemy;
            EnemyHealth.value = target_enemy;
        }
        if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 1)
        {
            target_enemy = 7;
            Total_Enemy.text = target_enemy.ToString();
            EnemyHealth.maxValue = target_enemy;
            EnemyHealth.value = target_enemy;
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 2)
        {
            target_enemy = 7;
            Total_Enemy.text = target_enemy.ToString();
            EnemyHealth.maxValue = target_enemy;
            EnemyHealth.value = target_enemy;
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 3)
        {
            target_enemy = 7;
            Total_Enemy.text = target_enemy.ToString();
            EnemyHealth.maxValue = target_enemy;
            EnemyHealth.value = target_enemy;
            player.transform.position = PlayerPoints[3].transform.position;
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 4)
        {
            target_enemy = 10;
            Total_Enemy.text = target_enemy.ToString();
            EnemyHealth.maxValue = target_enemy;
            EnemyHealth.value = target_enemy;
            player.transform.position = PlayerPoints[4].transform.position;
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 5)
        {
            target_enemy = 10;
            Total_Enemy.text = target_enemy.ToString();
            EnemyHealth.maxValue = target_enemy;
            EnemyHealth.value = target_enemy;
            player.transform.position = PlayerPoints[5].transform.position;
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 6)
        {
            target_enemy = 10;
            Total_Enemy.text = target_enemy.ToString();
            EnemyHealth.maxValue = target_enemy;
            EnemyHealth.value = target_enemy;
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 7)
        {
            target_enemy = 10;
            Total_Enemy.text = target_enemy.ToString();
            EnemyHealth.maxValue = target_enemy;
            EnemyHealth.value = target_enemy;
        }
        else if (UnityEngine.PlayerPrefs.GetInt("Levelup") == 8)
        {
            target_enemy = 13;
            Total_Enemy.text = target_enemy.ToString();
            EnemyHealth.maxValue = target_enemy;
            EnemyHealth.value = target_enemy;
        }

        PlayerHealth.maxValue = health;
        player_health.text = health.ToString();
        PlayerHealth.value = health;


    }

    
    /// <summary>
    /// Only writes log lines; the second appears only when the loaded scene is named GamePlay.
    /// </summary>
    public void ObjectiveText()
    {
        Debug.Log("AnimalText_");
        if (Application.loadedLevelName == "GamePlay")
        {
            Debug.Log("Animal");
        }
    }

}
