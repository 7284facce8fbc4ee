using UnityEngine;

public class CameraFollowing : MonoBehaviour
{
   public Transform target;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
        this.transform.LookAt(target);
        // Moves right in local space at one unit per second while still facing target.
        transform.Translate(Vector3.right * Time.deltaTime);

    }
}
