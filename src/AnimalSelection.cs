/*
 * Menu handler that records the chosen animal and moves on to the level selection scene, plus a
 * back button that hides the selection panel. Both play the button sound only when the stored
 * sound preference is 1.
 */
using UnityEngine;

public class AnimalSelection : MonoBehaviour {


	//UI
	public GameObject AnimalSelectionPanel;
	
	private int animal;
	public AudioSource btnSound;
	void OnEnable()
	{

	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Maps a button name to a numeric id and a string, both saved in PlayerPrefs: bear 0, wolf 1,
    /// boar 2, stags 3, fox 4, lion 5. A name outside this list saves nothing and loads no scene,
    /// and the final log shows whatever SelectAnimal held before.
    /// </summary>
    public void AnimalSelecton(string name)
    {


        if (name == "wolf")
        {
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                btnSound.Play();
            }

            PlayerPrefs.SetInt("currentAnimal", 1);
            PlayerPrefs.SetString("SelectAnimal", "wolf");
            Application.LoadLevel("LevelSelection");
        }
        else if (name == "bear")
        {

            if (PlayerPrefs.GetInt("sound") == 1)
            {
                btnSound.Play();
            }

            PlayerPrefs.SetInt("currentAnimal", 0);
            PlayerPrefs.SetString("SelectAnimal", "bear");
            Application.LoadLevel("LevelSelection");

            // Uses the string just saved as a key, so this reads the int stored under "bear"; an
            // unset key logs 0.
            Debug.Log("currentbear "+ PlayerPrefs.GetInt(PlayerPrefs.GetString("SelectAnimal", "bear")));
        }

        else if (name == "boar")
        {

            if (PlayerPrefs.GetInt("sound") == 1)
            {
                btnSound.Play();
            }

            PlayerPrefs.SetInt("currentAnimal", 2);
            PlayerPrefs.SetString("SelectAnimal", "boar");
            Application.LoadLevel("LevelSelection");
        }
        else if (name == "fox")
        {

            if (PlayerPrefs.GetInt("sound") == 1)
            {
                btnSound.Play();
            }

            PlayerPrefs.SetInt("currentAnimal", 4);
            PlayerPrefs.SetString("SelectAnimal", "fox");
            Application.LoadLevel("LevelSelection");
        }
        else if (name == "lion")
        {

            if (PlayerPrefs.GetInt("sound") == 1)
            {
                btnSound.Play();
            }

            PlayerPrefs.SetInt("currentAnimal", 5);
            PlayerPrefs.SetString("SelectAnimal", "lion");
            Application.LoadLevel("LevelSelection");
        }
        else if (name == "stags")
        {

            if (PlayerPrefs.GetInt("sound") == 1)
            {
                btnSound.Play();
            }

            PlayerPrefs.SetInt("currentAnimal", 3);
            PlayerPrefs.SetString("SelectAnimal", "stags");
            Application.LoadLevel("LevelSelection");
        }
        Debug.Log(PlayerPrefs.GetString("SelectAnimal"));
    }

    public void Back()
    {

        if (PlayerPrefs.GetInt("sound") == 1)
        {
            btnSound.Play();
        }

        // Only deactivates the panel; no preference is changed.
        AnimalSelectionPanel.SetActive(false);

    }


    


}
