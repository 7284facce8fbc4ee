/*
 * Swings the object about Y at 30 degrees per second, turning negative until yaw enters 320 to
 * 325, then positive until it enters 120 to 125. Starting at yaw 0, it turns down to 325, then up
 * through 0 to 120, and back. Each 5-degree window is caught only if a frame turns less than 5
 * degrees.
 */
using UnityEngine;

public class rotation : MonoBehaviour
{
    bool isReversing;
    // Use this for initialization
    void Start()
    {

        isReversing = false;

    }

    // Update is called once per frame
    void Update()
    {

        if (gameObject.transform.rotation.eulerAngles.y >= 320)
        {
            if (gameObject.transform.rotation.eulerAngles.y <= 325)
            {
                isReversing = true;
                Debug.Log("True");

            }


        }

        if (gameObject.transform.rotation.eulerAngles.y >= 120)
        {
            if (gameObject.transform.rotation.eulerAngles.y <= 125)
            {
                Debug.Log("false");
                isReversing = false;

            }
        }
        if (isReversing == true)
        {
            gameObject.transform.Rotate(0, 30 * Time.deltaTime, 0);
        }
        else
        {

            gameObject.transform.Rotate(0, -30 * Time.deltaTime, 0);
        }
    }
}
