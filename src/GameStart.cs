/*
 * Activates the level object indexed by the saved currentAnimal value; ChangeLevel hides the
 * previous index and shows the given one.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {
    public GameObject[] Levels;
    void Awake()
    {
        Levels[PlayerPrefs.GetInt("currentAnimal")].SetActive(true);
	}

    void Start()
    {

    }

    public void ChangeLevel(int level)
    {
        Levels[level - 1].SetActive(false);
        Levels[level].SetActive(true);
        Start();
    }
}
