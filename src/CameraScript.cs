using UnityEngine;

/// <summary>
/// Smooth follow camera that stays distance behind the target on the x-z plane and damps toward the
/// target's height.
/// </summary>
public class CameraScript: MonoBehaviour {
		
	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 10f;
	// the height we want the camera to be above the target
	public float height = 3f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;
	
	// Use this for initialization
	void Start () {
        // ActionCamera follows the arrow instead; if nothing is tagged "arrow", FindWithTag
        // returns null and .transform throws.
        if(gameObject.name == "ActionCamera")
        {
            target =   GameObject.FindWithTag("arrow").transform;
        }
		
	}
	
   /// <summary>
   /// Call after a new arrow is spawned so the camera finds it again.
   /// </summary>
   public void assignTransform()
    {
        if (gameObject.name == "ActionCamera")
        {
            target = GameObject.FindWithTag("arrow").transform;
        }
    }
	// Update is called once per frame
	void LateUpdate () {
		// Stays idle while there is no target, such as after a followed arrow is destroyed.
		if (!target)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// The yaw-only rotation keeps the camera level behind the target whatever its pitch.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		Vector3 temp = transform.position;
		// The height is applied after the x-z offset so it is the only part of y that is damped.
		temp.y =  currentHeight;
		transform.position = temp;

		// Always look at the target
        transform.LookAt (target);

        
	}
}
