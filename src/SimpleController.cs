/*
 * Moves the object along world axes while arrow keys are held: Up and Down along Z, Left and Right
 * along X, at Speed units per second. Opposite keys cancel out, and diagonals are faster: Up plus
 * Right at Speed 3 covers about 4.24 units per second.
 */
using UnityEngine;

public class SimpleController : MonoBehaviour
{
    public float Speed = 3.0f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            transform.position += new Vector3(0, 0, 1) * Speed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            transform.position += new Vector3(0, 0, -1) * Speed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.position += new Vector3(-1, 0, 0) * Speed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.position += new Vector3(1, 0, 0) * Speed * Time.deltaTime;
        }
    }
}
