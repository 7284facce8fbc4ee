/*
 * Routes an on-screen attack button to one of two guns, chosen by whether a HorseControll or
 * humanControll object exists, and tells the Player object it is shooting for half a second.
 */
using UnityEngine;

using System.Collections;



public class ButtonShoot : MonoBehaviour {
    public GameObject archer;
    public GameObject joystick;

    public Gun[] CurrentGun;
    public CharacterController[] controller;
    // Use this for initialization
    void Start () {

        if (GameObject.Find("HorseControll"))
        {
            // Index 0 of controller and CurrentGun pairs with the horse setup and index 1 with the
            // human one; if neither object exists nothing is disabled.
            controller[0].enabled = false;
        }
        else  if (GameObject.Find("humanControll"))
        {
            controller[1].enabled = false;

        }
    }
	
	// Update is called once per frame
	void Update () {
	}

    public void ApplyDamage(int damage)
    {
        Debug.Log(damage);

    }

    public void BtnControl(string status)
    {
        if (status == "attack")
        {
            if (GameObject.Find("HorseControll"))
            {
                CurrentGun[0].Shoot();
            }
            else  if (GameObject.Find("humanControll"))
            {
                CurrentGun[1].Shoot();
                
            }
            GameObject.Find("Player").SendMessage("shooting",true);
            StartCoroutine(shooting_false());
        }
    }

    IEnumerator shooting_false()
    {
        yield return new WaitForSeconds(.5f);
        GameObject.Find("Player").SendMessage("shooting", false);
        
    }


}
