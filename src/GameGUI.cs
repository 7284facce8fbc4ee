/*
 * At start, moves the object named archer under parentOfGreenSoldier and enables greenControl.
 * Each GUI pass draws crossHair unless an object named for the horse control, pause menu, game
 * over or level-up screen exists.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public class GameGUI : MonoBehaviour
{

    public Texture crossHair;


    public GameObject greenControl;
    public GameObject parentOfGreenSoldier;
    public GameObject fader;

    void Start()
    {
        GameObject.Find("archer").transform.parent = parentOfGreenSoldier.transform;
        greenControl.SetActive(true);
    }


    void Update()
    {

    }


    void OnGUI()
    {

        if (GameObject.Find("Third Person Control (Horse)") ||
            GameObject.Find("PauseMenu") ||
            GameObject.Find("GameOver") ||
            GameObject.Find("LevelUp"))
            return;



        GUI.DrawTexture(new Rect((Screen.width * 0.455f), (Screen.height * 0.455f), (Screen.height * 0.1f), (Screen.height * 0.1f)), crossHair);
    }


    void HideEmptyController()
    {


    }

}
