using UnityEngine;

public class RagdollForce : MonoBehaviour
{
    public Vector3 startingVelocity = Vector3.zero;

    // Start is called before the first frame update
    void Start()
    {
        // Gives every child rigidbody the same starting velocity once, at spawn.
        foreach (Rigidbody r in this.gameObject.GetComponentsInChildren<Rigidbody>())
        {
            r.velocity = startingVelocity;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
