/*
 * Walks the model toward the waypoint at count, turning toward it and moving forward at Speed
 * units per second until it is within StopDistance. MoveFwd and MoveBack step count by one with
 * wrap-around, play run and start the walk; on arrival, and before any call, Update plays an idle
 * clip picked by tag, and unlisted tags play nothing.
 */
using UnityEngine;

public class ControlMovement : MonoBehaviour
{
    public Transform[] Waypoints;
    /// <summary>
    /// Index into Waypoints, kept in range by the wrap in MoveFwd and MoveBack; it must start valid
    /// because Update reads it every frame.
    /// </summary>
    public int count;
    Animation ThisAnimation;
    public float StopDistance;
    float distance;

    bool StartMovement;
    public float RotationSpeed;
    public float Speed;
    // Use this for initialization
    void Start()
    {
        StartMovement = false;
        ThisAnimation = gameObject.GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {
      
            float distance = Vector3.Distance(transform.position, Waypoints[count].transform.position);

            if (distance > StopDistance && StartMovement)
            {

                // RotationSpeed is the Slerp fraction per frame, not scaled by time: 1 faces the
                // waypoint at once, 0.1 closes a tenth of the remaining angle each frame.
                transform.rotation = Quaternion.Slerp(transform.rotation,
                 Quaternion.LookRotation(Waypoints[count].transform.position - transform.position), RotationSpeed);
                transform.position += transform.forward * Speed * Time.deltaTime;
        }
            else
            {
                StartMovement = false;
            
            if(gameObject.tag == "Stag" || gameObject.tag == "Fox" || gameObject.tag == "Boar")
                {
                    
                    ThisAnimation.Play("idle1");
                    
                }
                  else if(gameObject.tag =="Bear")
                {
                    ThisAnimation.Play("idle4Legs");
                  
                }
                else if(gameObject.tag== "Wolf")
                {
                    ThisAnimation.Play("idleLookAround");
                   
                }
                else if(gameObject.tag=="lion")
                {
                    ThisAnimation.Play("idle");
                   
                }
               

            }

        

    }
    public void MoveFwd()
    {
        ThisAnimation.Play("run");
        if (count == Waypoints.Length - 1)
            count = 0;
        else
            count++;

        StartMovement = true;

    }
    public void MoveBack()
    {
        ThisAnimation.Play("run");
        if (count == 0)
            count = Waypoints.Length - 1;
        else
            count--;

        StartMovement = true;

    }
}
