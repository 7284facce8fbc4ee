/*
 * Locks or unlocks a numbered level button by comparing its number, taken from its GameObject
 * name, with the saved Level. Its handlers play a click when sound is on and load scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class LevelComplete : MonoBehaviour {
    public int num;
    Button myButton;

    public AudioSource btnSound;


    void Awake()
    {
        if (gameObject.GetComponent<Button>())
        {
            myButton = GetComponent<Button>();
            // int.Parse throws unless the object's name is an integer, so each button must be
            // named by its number.
            num = int.Parse(myButton.name);
        }
    }

    void Start()
    {
        // An unset Level reads as 0 and is raised to 2, so buttons 0 and 1 start unlocked.
        if (PlayerPrefs.GetInt("Level") == 0)
        {
            PlayerPrefs.SetInt("Level", 2);
        }

        if (myButton)
        {
            if (num < PlayerPrefs.GetInt("Level"))
            {
                myButton.interactable = true;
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


    public void BtnControl(int level)
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            btnSound.Play();
        }
        Application.LoadLevel(3);
        // Levelup chosen here is what GameManagerS.EnemyCount and playerPosition read to set the
        // enemy target.
        PlayerPrefs.SetInt("Levelup", level);
    }

    public void BtnBack(string btnback)
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            btnSound.Play();
        }

        // Any other string only plays the click.
        if (btnback == "back")
        {
            Application.LoadLevel(0);
        }
    }
}
